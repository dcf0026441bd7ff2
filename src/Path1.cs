/*
 * Spawns road pieces ahead of the selected vehicle, cycling through three prefabs at fixed
 * offsets, and keeps at most three spawned pieces alive. Start places a RoadObj1 at z 4666 and
 * finds the vehicle by name from "carSelected111". FixedUpdate calls SpawnRoad once the vehicle's
 * z plus 4666 exceeds Zpos plus 10.
 */
using UnityEngine;
using System.Collections;

public class Path1 : MonoBehaviour {
	
	public GameObject RoadObj1;
	public GameObject RoadObj2;
	public GameObject RoadObj3;
	
	private Transform CarObj;
	private long Zpos = 4666L;
	/// <summary>
	/// Starting at 1 makes the first SpawnRoad place RoadObj2, since the initial RoadObj1 already
	/// exists.
	/// </summary>
	private int PathCount = 1;
	
	System.Collections.ArrayList myArrayList = new System.Collections.ArrayList();
	
	 
	void Start ()  
	{
		Vector3 trackPos1 = new Vector3 (500f,-0.65f,Zpos);
		
		GameObject tempObj1 = Instantiate(RoadObj1, trackPos1, Quaternion.Euler(0,0,0));

		myArrayList.Add(tempObj1);
		
		int tempSelect = PlayerPrefs.GetInt ("carSelected111");
		if (tempSelect==0) {
			CarObj = GameObject.Find ("10").transform;
		} else if (tempSelect==1) {
			CarObj = GameObject.Find ("11").transform;
		} else if (tempSelect ==2) {
			CarObj = GameObject.Find ("12").transform;
		} else if (tempSelect ==3) {
			CarObj = GameObject.Find ("13").transform;
		} else if (tempSelect ==4) {
			CarObj = GameObject.Find ("14").transform;
		} else if (tempSelect ==5) {
			CarObj = GameObject.Find ("15").transform;
		} else {
			CarObj = GameObject.Find ("4").transform;
			Debug.Log("Got truck4."+CarObj);
		}
	}
	
	void FixedUpdate ()
	{
		// Worked example: with Zpos 4666, any vehicle z above 10 spawns. Zpos becomes 5167, and
		// RoadObj2 lands at z 5167+5-711 = 4461.
		if (CarObj.transform.position.z+4666 > (Zpos+10)) 
		{
			SpawnRoad ();
		}
	}
	
	
	void SpawnRoad () 
	{
		Zpos +=  501L;
		PathCount ++;
		
		if (PathCount == 1) 
		{
			Vector3 roadPos11 = new Vector3 (500f, -0.65f, Zpos + 12.8f);
			GameObject tempObj11 = Instantiate(RoadObj1, roadPos11, Quaternion.Euler(0,0,0));

			myArrayList.Add(tempObj11);
		}
		else if (PathCount == 2) 
		{
			Vector3 roadPos21 = new Vector3 (-14.8f,0, (Zpos + 5 - 711) );
			
			GameObject tempObj21 = Instantiate(RoadObj2,roadPos21, Quaternion.Euler(0,0,0));

			myArrayList.Add(tempObj21);
		}
		else
		{
			Vector3 roadPos31 = new Vector3 (104.59f,0, (Zpos + 5 - 3647));
			
			GameObject tempObj31 = Instantiate(RoadObj3,roadPos31, Quaternion.Euler(0,0,0));

			myArrayList.Add(tempObj31);
			PathCount = 0;
		}

		// Once a fourth piece is added, the oldest one is destroyed, so the list holds at most
		// three.
		if (myArrayList.Count > 3) {
			GameObject myObj = (GameObject) myArrayList [0];
			Destroy (myObj);
			myArrayList.RemoveAt (0);
		}
	}
	
}
