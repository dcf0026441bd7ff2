/*
 * Drives a six-wheeled truck from arrow keys or on-screen buttons. Update copies the truck's pose
 * onto move and runs moveCar for throttle, brake and steering. It then returns the truck to
 * resetPoint when it falls below y 0, spins the six wheel meshes from their colliders' rpm, and
 * places four of them on the ground with wheelPossision. Motor torque goes only to the rear
 * colliders and steering only to the front pair.
 */
using UnityEngine;

public class TruckController : MonoBehaviour {
	
	float mySidewayFriction;
	float myForwordFriction;
	float slipSidewayFriction;
	float slipForwordFriction;
	
	/// <summary>
	/// Last computed speed: the forward branch multiplies m/s by 3.6, while reverse and coasting
	/// multiply by 2.6.
	/// </summary>
	public float speed;
	public bool leftCheck;
	public bool rightCheck;
	private bool forCheck;
	private bool revCheck;
	private float currentSpeed1;
	private	float currentsteer1;
	public float currentSpeed;
	/// <summary>
	/// Steer angle applied to both front colliders while leftCheck or rightCheck is set; this class
	/// never raises it, and moveCar only resets it to 0.
	/// </summary>
	public float currentsteer;
	/// <summary>
	/// Used both as the rear motor torque and as the size of the extra push in forward drive.
	/// </summary>
	public float maxTroque = 140f;
	public float revMaxTroque = 100f;
	/// <summary>
	/// Compared with speed; above it the motor torque is cut and the rear wheels brake with
	/// decellarationSpeed.
	/// </summary>
	public float topSpeed = 150f;
	public float decellarationSpeed = 30f;
	
	float speedFactor;
	
	public Vector3 centerofMass1;
	
	public Rigidbody rb;
	
	public bool staight;
	
	public GameObject[] g1;
	
	Quaternion rotation;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public WheelCollider MiddleLeftWheel;
	public WheelCollider MiddleRightWheel;
	
	public WheelFrictionCurve FrontleftCorve;
	public WheelFrictionCurve FrontrightCorve;
	public WheelFrictionCurve RearleftCorve;
	public WheelFrictionCurve RearrightCorve;
	
	/// <summary>
	/// Wheel meshes, each spun by the rpm of the collider it is paired with in Update.
	/// </summary>
	public Transform FL,FR,RL,RR,ML,MR;
	public Transform move;
			
	public Transform resetPoint;
	   
	void Awake() {
	
	}
	
	// Use this for initialization
	void Start () {
	
		staight = true;
		
		// centerofMass1 is in the rigidbody's local space and replaces the center Unity computes
		// from the colliders.
		rigidbody.centerOfMass = centerofMass1;
		rb = GetComponent<Rigidbody>();
		
		Debug.Log(FrontLeftWheel.transform.up);
	}
	
	void Update()
	{
		move.transform.position = transform.position;
		move.transform.rotation = transform.rotation;
		
		moveCar();
		
		// Only the position is reset; rotation and velocity are kept.
		if(transform.position.y < 0)
		{
			transform.position = resetPoint.position;
		}
		
		// rpm/60 gives turns per second, times 360 gives degrees, and times deltaTime gives this
		// frame's share: at 60 rpm and 0.02 s the mesh turns 7.2 degrees about local x.
		FL.Rotate(FrontLeftWheel.rpm/60*360*Time.deltaTime,0,0);
		FR.Rotate(FrontRightWheel.rpm/60*360*Time.deltaTime,0,0);
		RL.Rotate(RearLeftWheel.rpm/60*360*Time.deltaTime,0,0);
		RR.Rotate(RearRightWheel.rpm/60*360*Time.deltaTime,0,0);
		ML.Rotate(MiddleLeftWheel.rpm/60*360*Time.deltaTime,0,0);
		MR.Rotate(MiddleRightWheel.rpm/60*360*Time.deltaTime,0,0);
		
		wheelPossision();
	}
	
	/// <summary>
	/// Casts a ray down from each of the four corner colliders, as long as radius plus suspension
	/// travel, and puts the mesh one radius above the hit. With no hit the mesh hangs at full
	/// suspension drop. The middle meshes are spun but not placed.
	/// </summary>
	public void wheelPossision()
	{
		RaycastHit hit;
		Vector3 v;
		if(Physics.Raycast(FrontLeftWheel.transform.position,-FrontLeftWheel.transform.up,out hit, FrontLeftWheel.radius+FrontLeftWheel.suspensionDistance))
		{
			v = hit.point+FrontLeftWheel.transform.up*FrontLeftWheel.radius;
		}else{
			v = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up*FrontLeftWheel.suspensionDistance;
		}
		FL.transform.position = v;
		
		if(Physics.Raycast(RearLeftWheel.transform.position,-RearLeftWheel.transform.up,out hit, RearLeftWheel.radius+RearLeftWheel.suspensionDistance))
		{
			v = hit.point+RearLeftWheel.transform.up*RearLeftWheel.radius;
		}else{
			v = RearLeftWheel.transform.position - RearLeftWheel.transform.up*RearLeftWheel.suspensionDistance;
		}
		RL.transform.position = v;
		
		if(Physics.Raycast(FrontRightWheel.transform.position,-FrontRightWheel.transform.up,out hit, FrontRightWheel.radius+FrontRightWheel.suspensionDistance))
		{
			v = hit.point+FrontRightWheel.transform.up*FrontRightWheel.radius;
		}else{
			v = FrontRightWheel.transform.position - FrontRightWheel.transform.up*FrontRightWheel.suspensionDistance;
		}
		FR.transform.position = v;
		
		if(Physics.Raycast(RearRightWheel.transform.position,-RearRightWheel.transform.up,out hit, RearRightWheel.radius+RearRightWheel.suspensionDistance))
		{
			v = hit.point+RearRightWheel.transform.up*RearRightWheel.radius;
		}else{
			v = RearRightWheel.transform.position - RearRightWheel.transform.up*RearRightWheel.suspensionDistance;
		}
		RR.transform.position = v;
	}
	
	void FixedUpdate () {
		
	}
	
	public void moveCar()
	{
		// Forward wins when both directions are held, because it is tested first.
		if(forCheck || Input.GetKey(KeyCode.UpArrow))
		{
			// 10 m/s reads as 36 here.
			speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
			Debug.Log("Truck speed:"+speed);
			
			if(speed <= topSpeed)
			{
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque = maxTroque;

				// Pushes along the truck's local right axis on top of the wheel torque; reverse
				// pushes the opposite way.
				rb.AddForce(transform.right * maxTroque);
				
				
				RearLeftWheel.brakeTorque = 0f;
				RearRightWheel.brakeTorque = 0f;
			}
			else
			{
				
				RearLeftWheel.motorTorque = 0f;
				RearRightWheel.motorTorque = 0f;
				
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}	
		}
		else if(revCheck || Input.GetKey(KeyCode.DownArrow) )
		{
			// Estimate from the rear-left wheel, rounded: radius 0.5 and rpm 100 give 6 × 0.5 ×
			// 100 × 60 / 1000 = 18.
			currentSpeed = 6f * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
		
			currentSpeed = Mathf.Round(currentSpeed);
			Debug.Log("Reverse current speed:"+currentSpeed);
			
			speed = GetComponent<Rigidbody>().velocity.magnitude * 2.6f;
			if(speed <= topSpeed)
			{
				RearLeftWheel.motorTorque = revMaxTroque * -1;
				RearRightWheel.motorTorque = revMaxTroque * -1;
				
				RearLeftWheel.brakeTorque = 0f;
				RearRightWheel.brakeTorque = 0f;

				rb.AddForce(transform.right * (revMaxTroque*-1));
				
			}
			else
			{
				RearLeftWheel.motorTorque = 0f;
				RearRightWheel.motorTorque = 0f;
				
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			}
		}
		else
		{
			// With no throttle the rear wheels always brake at decellarationSpeed, so the truck
			// slows by itself.
			speed = GetComponent<Rigidbody>().velocity.magnitude * 2.6f;

			RearLeftWheel.motorTorque = 0f;
			RearRightWheel.motorTorque = 0f;
				
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
		}
		
		// Both directions apply the same currentsteer, so its sign sets the side; the angle is
		// applied unscaled, and speedFactor is only stored.
		if(leftCheck)
		{
			speedFactor = rigidbody.velocity.magnitude / topSpeed;

			currentsteer1 = currentsteer;
			
			FrontLeftWheel.steerAngle = currentsteer;
			FrontRightWheel.steerAngle = currentsteer;
		}
		else if(rightCheck)
		{
			
			speedFactor = rigidbody.velocity.magnitude / topSpeed;
			
			currentsteer1 = currentsteer;
			
			FrontLeftWheel.steerAngle = currentsteer;
			FrontRightWheel.steerAngle = currentsteer;
		}
		else
		{
			FrontLeftWheel.steerAngle = 0f;
			FrontRightWheel.steerAngle = 0f;
			currentsteer = 0f;
		}
	}
	
	/// <summary>
	/// Press and release pairs for on-screen buttons; moveCar reads forCheck and revCheck every
	/// Update until the matching release clears them.
	/// </summary>
	public void touchDownForword()
	{	
		forCheck = true;
		Debug.Log("Yes car move...!");
	}
	
	public void touchUpForword()
	{
		forCheck = false;
		Debug.Log("Yes car stop...!");
	}
	
	public void touchDownBack()
	{
		revCheck = true;
		Debug.Log("Yes car move back...!");
	}
	
	public void touchUpBack()
	{
		revCheck = false;
		Debug.Log("Yes car stop...!");
	}
}
