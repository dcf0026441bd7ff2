using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Starts the highway with the mode, location, truck and sliders that the menus would have saved.</summary>
public abstract class Highway : Play
{
	protected Truck_Drive truck;

	protected Truck_Drive Drive(int mode, int location = 1, int chosen = 0, float slider1 = 0f, float slider2 = 0f)
	{
		PlayerPrefs.SetInt("PlayerMode", mode);
		PlayerPrefs.SetInt("PlayerLocation", location);
		PlayerPrefs.SetInt("carSelected111", chosen);
		PlayerPrefs.SetFloat("SLIDER1", slider1);
		PlayerPrefs.SetFloat("SLIDER2", slider2);
		Type("load WaterTrack");
		return truck = GameObject.FindWithTag("car").GetComponent<Truck_Drive>();
	}

	protected Vector3 At => truck.transform.position;
	protected string Speed => truck.speed_txtobj.text;
	protected static GameObject Car(string name) => GameObject.Find(name + "(Clone)");
	protected static string[] Traffic() => GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.name.Replace("(Clone)", "")).OrderBy(n => n).ToArray();

	/// <summary>Puts the object ahead of the truck (behind when negative), in lane x.</summary>
	protected void Place(GameObject g, float ahead, float x) => g.transform.position = new Vector3(x, g.transform.position.y, At.z + ahead);

	protected static float Yaw(Transform t) => (float)(Math.Atan2(t.forward.x, t.forward.z) * 180 / Math.PI);
}
