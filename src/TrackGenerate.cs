/*
 * Keeps the road going by moving three road pieces ahead instead of creating new ones. Start
 * places the three prefabs at offsets from Zpos and picks the car transform whose object name
 * matches carSelected111: 0 to 5 map to names 10 to 15, and anything else maps to 4. Each time the
 * car passes the current limit, SpawnRoad moves the next piece forward in turn.
 */
using UnityEngine;
using System.Collections;

public class TrackGenerate : MonoBehaviour {

	private long  Zpos = 4666;
	public GameObject RoadObj1;
	public GameObject RoadObj2;
	public GameObject RoadObj3;
	private Transform CarObj;
	private int PathCount = 0;
	
	private ArrayList myArrayList = new ArrayList();

	private GameObject childobject;		
	private GameObject childobject1;	
	private GameObject childobject2;	

		
	// Use this for initialization
	void Start () {

		Vector3 v1 = new Vector3(500,-0.65f,Zpos);
		Vector3 v2 = new Vector3(-14.8f,0,(Zpos+506-711));
		Vector3 v3 = new Vector3(104.59f,0,(Zpos+1007-3647));


		 childobject =  Instantiate(RoadObj1,v1,Quaternion.Euler(0,0,0));
		 childobject1 = Instantiate(RoadObj2,v2,Quaternion.Euler(0,0,0));
		 childobject2 = Instantiate(RoadObj3,v3,Quaternion.Euler(0,0,0));
			
		myArrayList.Add(childobject);
		myArrayList.Add(childobject1);
		myArrayList.Add(childobject2);
			
		int carShow = PlayerPrefs.GetInt("carSelected111");
		if (carShow == 0)
		{
			CarObj = GameObject.Find("10").transform;
		}
		else if (carShow == 1)
		{
			CarObj = GameObject.Find("11").transform;
		}
		else if (carShow == 2)
		{
			CarObj = GameObject.Find("12").transform;
		}
		else if (carShow == 3)
		{
			CarObj = GameObject.Find("13").transform;
		}
		else if (carShow == 4)
		{
			CarObj = GameObject.Find("14").transform;
		}
		else if (carShow == 5)
		{
			CarObj = GameObject.Find("15").transform;
		}
		else
		{
			CarObj = GameObject.Find("4").transform;
			Debug.Log("Got truck4." + CarObj);
		}

	}
	
	void FixedUpdate () {
		
		// The car's z is shifted by 4666 to match Zpos. The first spawn fires once car z exceeds
		// 510, and each spawn moves the limit 501 further, so the next one fires past 1011.
		if(CarObj.transform.position.z + 4666 > Zpos+510)
		{

			SpawnRoad();
		}		
	}
	
	
	/// <summary>
	/// PathCount chooses the piece: 1 moves the first, 2 the second, and anything else the third,
	/// then resets to 0. With Zpos 4666, the first call makes it 5167 and moves the first piece to
	/// z 5167 + 12.8 + 1002 = 6181.8.
	/// </summary>
	void SpawnRoad()
	{
		
		Zpos = Zpos+501;
		
		PathCount=PathCount+1;
		
		Debug.Log("PathCount:"+PathCount);
		
		if(PathCount == 1)
		{

			childobject.transform.position = new Vector3(500,-0.65f,Zpos+12.8f+1002);
		}
		else if(PathCount == 2)
		{
			childobject1.transform.position = new Vector3(-14.8f,0,Zpos+5-711+1002);
		}
		else 
		{
			childobject2.transform.position = new Vector3(104.59f,0,Zpos+5-3647+1002);
			PathCount =	0;
		}
	}
}
