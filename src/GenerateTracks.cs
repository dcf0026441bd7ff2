/*
 * Builds an endless road from three reused pieces placed along z at 50, 159.55 and 269.10. As the
 * chosen vehicle advances, the rearmost piece is leapfrogged to the front. Start activates one of
 * eight vehicle objects from the saved "carSelected111" index and finds that vehicle's transform
 * by name. FixedUpdate compares the vehicle's z with Zpos, and SpawnRoad moves the next piece in
 * rotation ahead. Pieces are repositioned rather than destroyed, so the three instances live for
 * the whole scene.
 */
using UnityEngine;
using System.Collections;

public class GenerateTracks : MonoBehaviour {
	
	public GameObject RoadObj1;
	public GameObject RoadObj2;
	public GameObject RoadObj3;
	
	private Transform CarObj;
	/// <summary>
	/// Zpos is the z of the foremost piece, and it starts equal to the third piece's z.
	/// </summary>
	private float Zpos = 269.10f;
	/// <summary>
	/// PathCount chooses which piece moves next: 1 moves the first, 2 the second, and anything else
	/// the third, after which it resets.
	/// </summary>
	private int PathCount = 0;
	
	private GameObject childobject;
	private GameObject childobject1;
	private GameObject childobject2;
	
	public GameObject selectCar1;
	public GameObject selectCar2;
	public GameObject selectCar3;
	public GameObject selectCar4;
	public GameObject selectCar5;
	public GameObject selectCar6;
	public GameObject selectCar7;
	public GameObject selectCar8;
	
	System.Collections.ArrayList myArrayList = new System.Collections.ArrayList();

	void Start ()  
	{
		Vector3 tracPos = new Vector3 (5f, 10f, 50f);
		// The 109.55 gap between pieces equals SpawnRoad's step, so moved pieces stay end to end.
		Vector3 tracPos1 = new Vector3 (5f, 10f, 159.55f);
		Vector3 tracPos2 = new Vector3 (5f, 10f, 269.10f);
		
		childobject = Instantiate(RoadObj1, tracPos, Quaternion.Euler(0,0,0));
		childobject1 = Instantiate(RoadObj2, tracPos1, Quaternion.Euler(0,0,0));
		childobject2 = Instantiate(RoadObj3, tracPos2, Quaternion.Euler(0,0,0));
		
		myArrayList.Add(childobject);
		myArrayList.Add(childobject1);
		myArrayList.Add(childobject2);
		
		
		// A missing key reads as 0, which selects the first vehicle. Values outside 0 to 6 fall
		// through to the last branch and select the eighth.
		int tempSelect = PlayerPrefs.GetInt ("carSelected111");

		
		if (tempSelect==0) {
			selectCar1.SetActive (true);
			selectCar2.SetActive (false);
			selectCar3.SetActive (false);
			selectCar4.SetActive (false);
			selectCar5.SetActive (false);
			selectCar6.SetActive (false);
			selectCar7.SetActive (false);
			selectCar8.SetActive (false);

			// GameObject.Find returns only active objects, so each lookup must come after the
			// matching SetActive(true).
			CarObj = GameObject.Find ("truck _1").transform;
		} else if (tempSelect==1) {
			selectCar1.SetActive (false);
			selectCar2.SetActive (true);
			selectCar3.SetActive (false);
			selectCar4.SetActive (false);
			selectCar5.SetActive (false);
			selectCar6.SetActive (false);
			selectCar7.SetActive (false);
			selectCar8.SetActive (false);

			CarObj = GameObject.Find ("H").transform;
		} else if (tempSelect==2) {
			selectCar1.SetActive (false);
			selectCar2.SetActive (false);
			selectCar3.SetActive (true);
			selectCar4.SetActive (false);
			selectCar5.SetActive (false);
			selectCar6.SetActive (false);
			selectCar7.SetActive (false);
			selectCar8.SetActive (false);

			CarObj = GameObject.Find ("truck _3").transform;
		} else if (tempSelect ==3) {
			selectCar1.SetActive (false);
			selectCar2.SetActive (false);
			selectCar3.SetActive (false);
			selectCar4.SetActive (true);
			selectCar5.SetActive (false);
			selectCar6.SetActive (false);
			selectCar7.SetActive (false);
			selectCar8.SetActive (false);

			CarObj = GameObject.Find ("truck _4").transform;
		} else if (tempSelect ==4) {
			selectCar1.SetActive (false);
			selectCar2.SetActive (false);
			selectCar3.SetActive (false);
			selectCar4.SetActive (false);
			selectCar5.SetActive (true);
			selectCar6.SetActive (false);
			selectCar7.SetActive (false);
			selectCar8.SetActive (false);

			CarObj = GameObject.Find ("truck _5").transform;
		} else if (tempSelect ==5) {
			selectCar1.SetActive (false);
			selectCar2.SetActive (false);
			selectCar3.SetActive (false);
			selectCar4.SetActive (false);
			selectCar5.SetActive (false);
			selectCar6.SetActive (true);
			selectCar7.SetActive (false);
			selectCar8.SetActive (false);

			CarObj = GameObject.Find ("truck _6").transform;
		} else if (tempSelect ==6) {
			selectCar1.SetActive (false);
			selectCar2.SetActive (false);
			selectCar3.SetActive (false);
			selectCar4.SetActive (false);
			selectCar5.SetActive (false);
			selectCar6.SetActive (false);
			selectCar7.SetActive (true);
			selectCar8.SetActive (false);

			CarObj = GameObject.Find ("truck _7").transform;
		} else {
			selectCar1.SetActive (false);
			selectCar2.SetActive (false);
			selectCar3.SetActive (false);
			selectCar4.SetActive (false);
			selectCar5.SetActive (false);
			selectCar6.SetActive (false);
			selectCar7.SetActive (false);
			selectCar8.SetActive (true);

			CarObj = GameObject.Find ("truck _8").transform;
		}
	}
	
	void FixedUpdate ()
	{
		// Worked example: with Zpos 269.10, a spawn fires once the vehicle passes z 119.10. Zpos
		// then becomes 378.65, and the piece at 50 moves there.
		if (CarObj.transform.position.z + 150 > Zpos) 
		{
			SpawnRoad ();
		}
	}
	

	void SpawnRoad () 
	{
		Zpos +=  109.55f;
		PathCount ++;
		
		if (PathCount == 1) 
		{
			childobject.transform.position = new Vector3(5f, 10f, Zpos);
		}
		else if (PathCount == 2) 
		{
			childobject1.transform.position = new Vector3(5f, 10f, Zpos);
		}
		else
		{
			childobject2.transform.position = new Vector3(5f, 10f, Zpos);
			// Resetting to 0 makes the next increment yield 1, so the rotation restarts with the
			// first piece.
			PathCount = 0;
		}
	}

}
