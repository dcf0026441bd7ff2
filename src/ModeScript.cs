/*
 * Drives the mode menu. Each mode button stores PlayerMode (1, 2, or 3 after the sensitivity
 * dialog) and loads WaterTrack, while Back loads Choose_Location. When a "forADD" object exists,
 * its GoogleMobileAdsDemoScript methods are called. A BGSound button effect plays when the
 * relevant sound setting is 0. The free-coins button disables itself and checks connectivity
 * before adding 100 to TotalMoney.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ModeScript : MonoBehaviour {

	public Canvas modescreen;
	public Canvas loading;

	public Canvas nointernet;
	public Canvas sensitivity;
	public Slider slider2;
	public Slider slider1;
	public Button btndis;
	void Start () {
		GameObject go1 = GameObject.Find("forADD");
		if(go1){
			GoogleMobileAdsDemoScript add1 = go1.GetComponent<GoogleMobileAdsDemoScript>();
			add1.showB ();
		}

		nointernet.enabled = false;
		modescreen= modescreen.GetComponent<Canvas>();
		loading= loading.GetComponent<Canvas>();
		loading.enabled =false;

		sensitivity.enabled = false;



	}

	public void BackClick ()
	{
		GameObject go1 = GameObject.Find("forADD");
		if(go1){
			GoogleMobileAdsDemoScript add1 = go1.GetComponent<GoogleMobileAdsDemoScript>();
			add1.showI ();
		}
		// Back reads the "sound2" setting, while the mode buttons read "sound1".
		if (PlayerPrefs.GetInt ("sound2") == 0) {
			GameObject go = GameObject.Find("forSound");
			BGSound sound=go.GetComponent<BGSound>();
			sound.BTEffect();
		}
		
		Application.LoadLevel("Choose_Location");
		
	}

	public void OneWayClick(){
		PlayerPrefs.SetInt ("PlayerMode", 1);
		modescreen.enabled = false;
		loading.enabled = true;
		Application.LoadLevel ("WaterTrack");
		if (PlayerPrefs.GetInt ("sound1") == 0) {
			GameObject go = GameObject.Find("forSound");
			BGSound sound=go.GetComponent<BGSound>();
			sound.BTEffect ();
		}
	}

	public void TwoWayClick(){
		PlayerPrefs.SetInt ("PlayerMode", 2);
		modescreen.enabled = false;
		loading.enabled = true;
		Application.LoadLevel ("WaterTrack");
		if (PlayerPrefs.GetInt ("sound1") == 0) {
			GameObject go = GameObject.Find("forSound");
			BGSound sound=go.GetComponent<BGSound>();
			sound.BTEffect ();
		}
	}

	/// <summary>
	/// Only opens the dialog; mode 3 is stored when sensitiveok confirms it.
	/// </summary>
	public void TrafficClick(){
		sensitivity.enabled = true;	
	}

	public void sensitiveok(){
		PlayerPrefs.SetInt ("PlayerMode", 3);
		modescreen.enabled = false;
		loading.enabled = true;
		sensitivity.enabled = false;
		Application.LoadLevel ("WaterTrack");
		if (PlayerPrefs.GetInt ("sound1") == 0) {
			GameObject go = GameObject.Find("forSound");
			BGSound sound=go.GetComponent<BGSound>();
			sound.BTEffect ();
		}
	}

	public void freecoinss(){
		btndis.interactable = false;
		StartCoroutine (checkInternetConnection());
	}
	void Update(){

		// Both slider values are written every frame, so the latest positions are saved whichever
		// button leaves the scene.
		PlayerPrefs.SetFloat ("SLIDER2",slider2.value);
		PlayerPrefs.SetFloat ("SLIDER1",slider1.value);
	}

	/// <summary>
	/// Any request error counts as no connection: the notice is shown and the button is re-enabled
	/// at once. On success, a saved total of 250 becomes 350.
	/// </summary>
	IEnumerator checkInternetConnection() {
		WWW www = new WWW("http://google.com"); 
		yield return www;
		
		if (www.error == null) {
			GameObject goAdd = GameObject.Find("forADD");
			if(goAdd){
				GoogleMobileAdsDemoScript add1 = goAdd.GetComponent<GoogleMobileAdsDemoScript>();
				add1.showIV ();
			}
			float tempyourMoney1 = PlayerPrefs.GetFloat("TotalMoney");
			tempyourMoney1 +=100;
			PlayerPrefs.SetFloat("TotalMoney", tempyourMoney1);
			// The coin button, disabled since the press, stays so for 10 seconds after a reward
			// to stop repeated claims.
			btndis.interactable = false;
			StartCoroutine (discoin());
		} else {
			nointernet.enabled = true;
			btndis.interactable = true;
		}
	}
	/// <summary>
	/// Ends the 10-second lockout started after a successful reward.
	/// </summary>
	IEnumerator discoin(){
		yield return new WaitForSeconds (10f);
		btndis.interactable = true;
	}


	/// <summary>
	/// Dismisses the no-connection notice.
	/// </summary>
	public void okok(){
		nointernet.enabled = false;
	}
}
