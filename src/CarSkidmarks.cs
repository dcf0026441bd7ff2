/*
 * Positions this object at one wheel's ground contact point every frame, and shows or hides the
 * skid mark object. It reads the brake flag from the Truck_Drive component on the object tagged
 * "car". It also reads a flag that collision1 sets and notCollision1 clears. Marks show only while
 * both are true.
 */
using UnityEngine;
using System.Collections;

public class CarSkidmarks : MonoBehaviour
{
	public GameObject skidMarkPrefab;
	public WheelCollider coras;
	private RaycastHit hit;
	private Vector3 colliderCenterPoint;
	private WheelHit corasGroundHit;
	private bool checkSkid;
	private float currentSpeed;

	
	void Start ()
	{
		skidMarkPrefab.gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{
		GameObject car = GameObject.FindWithTag("car");
		Truck_Drive truck=car.GetComponent<Truck_Drive>();
		bool brakeOn=truck.BrakeOn;
		
		colliderCenterPoint = coras.transform.TransformPoint (coras.center);
		// For a radius of 0.5 and 400 rpm this gives 6*0.5*400*60/400 = 180.
		currentSpeed = (6f * coras.radius * coras.rpm * 60) / 400 * 1;
		
		
		
		// The ray length covers full suspension travel plus the wheel radius. When nothing is hit
		// within that reach, the object drops to full suspension extension instead.
		if (Physics.Raycast (colliderCenterPoint, -coras.transform.up, out hit, coras.suspensionDistance + coras.radius) && coras.collider) {
			transform.position = hit.point + (coras.transform.up * coras.radius);
		} else {
			transform.position = colliderCenterPoint - (coras.transform.up * coras.suspensionDistance);
		}
		
		coras.GetGroundHit(out corasGroundHit);
		
		
		
		
		
		// Marks appear only while braking and while collision1 has set checkSkid; releasing the
		// brake or notCollision1 hides them.
		if (brakeOn && checkSkid) {
			if(checkSkid==true){
				skidMarkPrefab.gameObject.SetActive(true);
			}
		} else if(!brakeOn) {
			skidMarkPrefab.gameObject.SetActive(false);
		} else if(checkSkid==false) {
			skidMarkPrefab.gameObject.SetActive(false);
		} else {
			skidMarkPrefab.gameObject.SetActive(false);
		}
	}
	IEnumerator Skidding(){
		yield return new WaitForSeconds (1f);
		StopCoroutine ("Skidding");
	}
	public void collision1(){
		checkSkid = true;
	}

	public void notCollision1(){
		checkSkid = false;
	}
}
