using UnityEngine;
using System.Collections;

/// <summary>
/// Location screen: the chosen location (1 to 4) is saved for the track, then the mode screen opens.
/// </summary>
public class LocationScript : MonoBehaviour {

	public void LocationClick(int location){
		PlayerPrefs.SetInt("PlayerLocation", location);

		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject go = GameObject.Find("forSound");
			BGSound sound = go.GetComponent<BGSound>();
			sound.BTEffect();
		}

		Application.LoadLevel("Choose_Mode");
	}
}
