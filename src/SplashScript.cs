/*
 * Runs the title menu: it swaps the splash and options canvases, keeps the music and effects
 * settings in PlayerPrefs, and grants coins after a web request succeeds. Start hides the option
 * and no-internet canvases and restarts background music when sound1 is 0. It then calls
 * soundFunction to seed first-run keys and redraw the toggle icons, and starts DisplayAds. Most
 * click handlers find the object forSound and play its click effect only when sound2 is 0, so for
 * both sound1 and sound2, 0 means on and 1 means off. Coins are kept as a float under TotalMoney.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScript : MonoBehaviour {
	public Canvas option;
	public Canvas splash;
	public Texture		sfxOn;
	public Texture		sfxOff;
	public Texture		musicOn;
	public Texture		musicOff;
	public RawImage		sfxSound;
	public RawImage		musicSound;
	private int 		addCount;
	public Button 		BT1;
	public Button 		BT2;
	public Button 		BT3;
	public Button 		BT4;
	public Button 		BT5;
	public Button 		BT6;
	public Canvas 		nointernet;
	public Button 		btndis;
	public RawImage 	soundon;
	public RawImage 	soundoff;
	public RawImage 	musicon;
	public RawImage 	musicoff;
	
	public bool 		b1 = true;
	void Start()
	{
		nointernet.enabled = false;
		option.enabled = false;
		splash.enabled = true;

		// A missing key also reads 0, so on a first launch the music is started too.
		if(PlayerPrefs.GetInt("sound1") == 0)
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.bgPlay();
			sound.playAreaStop();
		}
		
		soundFunction();
		StartCoroutine("DisplayAds");
	}

	/// <summary>
	/// Handler for the 100-coin reward. btndis is disabled at once, so it can't be pressed again
	/// while the request runs; checkInternetConnection turns it back on after a failure or 10
	/// seconds after a success.
	/// </summary>
	public void freecoinss()
	{
		btndis.enabled = false;
		StartCoroutine(checkInternetConnection());
	}

	/// <summary>
	/// A request that finishes with no error counts as online; any error shows the nointernet
	/// canvas instead of granting coins.
	/// </summary>
	IEnumerator checkInternetConnection()
	{
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null) {
			// The ad is optional: with no object named forADD the coins are still granted.
			if(GameObject.Find("forADD")){
				GameObject go = GameObject.Find("forADD");
				GoogleMobileAdsDemoScript add1 =	go.GetComponent<GoogleMobileAdsDemoScript>();
				add1.showIV();
			}
			// Adds 100 coins on every successful check; btndis stays disabled from the press until
			// 10 seconds after the reward.
			float tempyourMoney = PlayerPrefs.GetFloat("TotalMoney");
			tempyourMoney = tempyourMoney + 100;
			PlayerPrefs.SetFloat("TotalMoney", tempyourMoney);
			btndis.enabled = false;
			StartCoroutine(discoin());
		} else {
			nointernet.enabled = true;    
			btndis.enabled = true;
		}
	}

	/// <summary>
	/// Closes the message shown by a failed reward check; btndis was already turned back on in that
	/// branch.
	/// </summary>
	public void okok()
	{
		nointernet.enabled = false;
	}

	IEnumerator discoin()
	{
		yield return new WaitForSeconds (10);
		btndis.enabled = true;
	}

	/// <summary>
	/// Waits half a second, then calls showBT and HideBannerAds on the component found on forADD;
	/// does nothing if that object is absent.
	/// </summary>
	IEnumerator DisplayAds()
	{
		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("forADD")){
			GameObject go = GameObject.Find("forADD");
			GoogleMobileAdsDemoScript add1 =	go.GetComponent<GoogleMobileAdsDemoScript>();
			add1.showBT();
			add1.HideBannerAds();
		}	
	}
	
	public void CoinClick()
	{
		// Plays the click when sound2 is 0, effects on, as the other handlers do.
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
		
		// Started by name, so renaming checkInternetConnections means changing this string as
		// well.
		StartCoroutine("checkInternetConnections");
	}

	/// <summary>
	/// Adds 25 coins on each success, with no cooldown. On failure BT1 to BT6 stay non-interactable
	/// until NetMsgClose turns them back on.
	/// </summary>
	IEnumerator checkInternetConnections()
	{
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null) {
			float tempyourMoney = PlayerPrefs.GetFloat("TotalMoney");
			tempyourMoney = tempyourMoney + 25;
			PlayerPrefs.SetFloat("TotalMoney", tempyourMoney);
		} else {
			BT1.interactable = false;
			BT2.interactable = false;
			BT3.interactable = false;
			BT4.interactable = false;
			BT5.interactable = false;
			BT6.interactable = false;
		}
	}

	public void NetMsgClose()
	{
		BT1.interactable = true;
		BT2.interactable = true;
		BT3.interactable = true;
		BT4.interactable = true;
		BT5.interactable = true;
		BT6.interactable = true;
	}
	
	public void PlayClick()
	{		
		Application.LoadLevel("Choose_Truck");
				
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
	
	}
	
	public void StoreClick()
	{		
		Debug.Log("rrrrrrrrrrrr");
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	
	/// <summary>
	/// goToSplash reverses both of these flags.
	/// </summary>
	public void OptionClick()
	{
		option.enabled = true;
		splash.enabled = false;
		
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	
	public void ScoreUsClick()
	{		
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	
	public void RateClick()
	{	
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gamaxgames.turboracingsportcartraffic");
	}
	public void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=3D+DALNEMEX");
	}
	
	public void GameCenterClick()
	{
		
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	
	public void goToSplash()
	{
		if(PlayerPrefs.GetInt("sound2") == 0 )
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
		
		option.enabled = false;
		splash.enabled = true;
	}
	
	/// <summary>
	/// Tests != 1 rather than == 0, so any stored value other than 1 plays the effect.
	/// </summary>
	public void tildOnOff()
	{
		int checkSound = PlayerPrefs.GetInt("sound2");
		if(checkSound != 1)
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.BTEffect();
		}
	}
	
	/// <summary>
	/// FCheck and FCheck1 are first-run markers: while they read 0, music and effects defaults are
	/// seeded, then the markers are set to 50 so seeding does not repeat while the keys are kept.
	/// On a first launch musicOnOff sees sound1 0, stops the music and sets sound1, soundImage and
	/// allSound to 1. The lines after it reset sound1 and soundImage to 0, so musicOnOff2 then
	/// shows the on icon and plays the music.
	/// </summary>
	public void soundFunction()
	{
		int checkFCheck = PlayerPrefs.GetInt("FCheck");
		
		if(checkFCheck == 0)
		{
			musicOnOff();
			
			PlayerPrefs.SetInt("FCheck",50);
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt("soundImage",0);
		}
		
		// Any musicOnOff call stores allSound as 1, so after the first run this check passes on
		// every Start and both icons are redrawn from soundImage and soundImage1.
		int checkAllSoundKey = PlayerPrefs.GetInt("allSound");
		if(checkAllSoundKey == 1)
		{
			musicOnOff2();
		}
		
		int checkFCheck1 = PlayerPrefs.GetInt("FCheck1");
		
		if(checkFCheck1 == 0)
		{
			soundOnOff();
		
			PlayerPrefs.SetInt("FCheck1",50);
			PlayerPrefs.SetInt("sound2",0);
			PlayerPrefs.SetInt("soundImage1",0);
		}
		if(checkAllSoundKey == 1)
		{
			soundOnOff2();
		}	
	}
	
	/// <summary>
	/// Toggle for the music button: flips sound1 between 0 and 1, copies it into soundImage, and
	/// starts or stops the music and sets the icon to match.
	/// </summary>
	public void musicOnOff()
	{
		int checkSoundCheck = PlayerPrefs.GetInt("sound1");
		
		if(checkSoundCheck == 0)
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.bgStop();

			musicSound.texture = musicOff;
			PlayerPrefs.SetInt("sound1",1);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt("soundImage",1);
		}
		else
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			sound.bgPlay();
			musicSound.texture = musicOn;
			
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt("soundImage",0);
		}
	}
	
	/// <summary>
	/// Applies the stored music state without changing it: soundImage 1 means off, and any other
	/// value means on.
	/// </summary>
	public void musicOnOff2()
	{
		int checkSoundImage = PlayerPrefs.GetInt("soundImage");
		
		if(checkSoundImage != 1)
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			musicSound.texture = musicOn;
			sound.bgPlay();
		}
		else
		{
			GameObject SoundCont = GameObject.Find("forSound");
			BGSound sound = SoundCont.GetComponent<BGSound>();
			musicSound.texture = musicOff;
			sound.bgStop();
		}
	}
	
	
	/// <summary>
	/// Toggle for effects: flips sound2 and soundImage1 together and updates the icon; no sound is
	/// started or stopped here.
	/// </summary>
	public void soundOnOff()
	{
		int checkSoundCheck1 = PlayerPrefs.GetInt("sound2");
		if(checkSoundCheck1 == 0)
		{
			sfxSound.texture = sfxOff;
			PlayerPrefs.SetInt("sound2",1);
			PlayerPrefs.SetInt("allSound1",1);
			PlayerPrefs.SetInt("soundImage1",1);
		}
		else
		{
			sfxSound.texture = sfxOn;
			PlayerPrefs.SetInt("sound2",0);
			PlayerPrefs.SetInt("allSound1",1);
			PlayerPrefs.SetInt("soundImage1",0);
		}
	}
	/// <summary>
	/// Redraws the effects icon from soundImage1, where 1 means off.
	/// </summary>
	public void soundOnOff2()
	{
		int checkSoundImage1 = PlayerPrefs.GetInt("soundImage1");
		
		if(checkSoundImage1 != 1)
		{
			sfxSound.texture = sfxOn;
		}
		else
		{
			sfxSound.texture = sfxOff;
		}
	}
	
	public void PrivacyPolicyClick(){
		
		Application.OpenURL("http://3dgamax.com/3DDalnemex_Privacy_policy.php");
	}
}
