using UnityEngine;
using System.Collections;

/// <summary>
/// The game's sound object on "forSound": one instance, kept across scenes, with one AudioSource
/// for each sound that the screens start and stop.
/// </summary>
public class BGSound : MonoBehaviour {

	public AudioSource bgSound;
	public AudioSource playAreaSound;
	public AudioSource clickSound;
	public AudioSource engineSound;
	public AudioSource coinSound;
	public AudioSource accidentSound;

	// Set by Truck_Drive every physics step; the engine pitch follows it.
	public float CurentSpeed;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	public void bgPlay(){
		bgSound.Play();
	}

	public void bgStop(){
		bgSound.Stop();
	}

	public void playAreaPlay(){
		playAreaSound.Play();
	}

	public void playAreaStop(){
		playAreaSound.Stop();
	}

	public void BTEffect(){
		clickSound.Play();
	}

	// Called every physics step while driving, so the loop is started only once.
	public void StartCarEngineSound(){
		if(!engineSound.isPlaying){
			engineSound.Play();
		}
		engineSound.pitch = 0.5f + CurentSpeed / 100f;
	}

	public void StopCarEngineSound(){
		engineSound.Stop();
	}

	public void CoincollectStart(){
		coinSound.Play();
	}

	public void AcidentSoundon(){
		accidentSound.Play();
	}
}
