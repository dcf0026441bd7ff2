/*
 * Runs a car selection screen with one GameObject per car in GOList, of which only the one at
 * _currentID is active. Arrow keys and the left and right buttons move through the list with
 * wraparound, and each move refreshes the lock and price images for the car now shown. The
 * purchase flow has two steps: an unlock method stores a price and a car number and opens alert1,
 * then yesCutCarMoney takes the price from the stored TotalMoney or noBackCar closes the alert.
 * The play button reads the lock images that unableDisableLock set, stores the chosen index under
 * carSelected111 and loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCar : MonoBehaviour {

	/// <summary>
	/// One entry per car in display order. The entry at index _currentID is the visible car, so the
	/// list must not be empty.
	/// </summary>
	public GameObject[] GOList;

	private int _currentID;
	private int _currentID1;

	public Text fullscore,fullMoney;

	/// <summary>
	/// Set by the unlock methods and read by yesCutCarMoney, so it holds the price of whichever
	/// unlock method ran last.
	/// </summary>
	public float cutPrice;

	/// <summary>
	/// Each lockN and carpriceN pair belongs to list index N-1; unableDisableLock keeps at most one
	/// pair enabled.
	/// </summary>
	public RawImage lock3,carprice3,lock4,carprice4,lock5,carprice5,lock6,carprice6,lock7,carprice7,lock8,carprice8;
	public Canvas alert1;

	void Awake() {
		
	}

	// Use this for initialization
	void Start () {

		// The ad object is optional and the block is skipped when no forADD object is found.
		GameObject forAd1=GameObject.Find("forADD");
		if(forAd1){
		GoogleMobileAdsDemoScript add1=forAd1.GetComponent<GoogleMobileAdsDemoScript>();
			add1.showB();
			add1.HideBT();

		}
	
		// Fills in the score and money text before any purchase can change the stored money.
		setHighScore ();
		unableDisableLock ();
		alert1.enabled=false;

		_currentID = 0;

		// Resets the stored selection so it matches the first car, which is the one shown on
		// entry.
		PlayerPrefs.SetInt ("carSelected111",_currentID);
	
		foreach (var GO in GOList)
			GO.active = false;
		
		// With _currentID already 0, this hides and then shows index 0, leaving only the first car
		// active.
		ShowID(0);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keyboard navigation calls ShowNext and ShowPrevious directly, so unlike the buttons it
		// plays no sound and does not update carSelected111.
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			ShowNext();
		}
		
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			ShowPrevious();
		}   
	}

	public void getLeftHit(){

		// GetInt returns 0 for a missing key, so the effect plays unless soundImage was stored as
		// 1. An object named forSound must then be in the scene.
		int audio=PlayerPrefs.GetInt("soundImage");

		if(audio!=1){
			
			GameObject go = GameObject.Find("forSound");
			
			BGSound sound =  go.GetComponent<BGSound>();
			sound.BTEffect();
		}
		Debug.Log (" LEft ID:"+_currentID);
		ShowPrevious ();

		// Saved after the move so the stored value is the wrapped index; for example, going left
		// from 0 with eight cars stores 7.
		PlayerPrefs.SetInt ("carSelected111",_currentID);
	
	
	}

	public void getRightHit(){

		int audio=PlayerPrefs.GetInt("soundImage");

		if(audio!=1){
			
			GameObject go = GameObject.Find("forSound");
			
			BGSound sound =  go.GetComponent<BGSound>();
			sound.BTEffect();
		}

		Debug.Log ("Right Hited");
		ShowNext ();

		PlayerPrefs.SetInt ("carSelected111",_currentID);
	
		int carSelected1=PlayerPrefs.GetInt ("carSelected111");
		Debug.Log ("CarDamage2 SelectionBaseAttribute:"+carSelected1);		
	}

	public void getPlayHit(){
	
		int audio=PlayerPrefs.GetInt("soundImage");

		if(audio!=1){
			
			GameObject go = GameObject.Find("forSound");
			
			BGSound sound =  go.GetComponent<BGSound>();
			sound.BTEffect();
		}
		// Indices 0 and 1 have no lock and always go ahead. For 2 to 7 the enabled state of the
		// matching lock image blocks the choice, which relies on unableDisableLock having run
		// after the last move. Any other index does nothing.
		if(_currentID==0){

			selectCarFunction();
		}
		else if(_currentID==1){
			
			selectCarFunction();
		}

			else if(_currentID==2){
				if(lock3.enabled==true){
					return;
				}
				selectCarFunction();
				}

			else if(_currentID==3){
			if(lock4.enabled==true){
				return;
			}
			selectCarFunction();
			}

			else if(_currentID==4){
				if(lock5.enabled==true){
					return;
				}
				selectCarFunction();
				}

			else if(_currentID==5){
				if(lock6.enabled==true){
					return;
				}
				selectCarFunction();
				}

			else if(_currentID==6){
				if(lock7.enabled==true){
					return;
				}
				selectCarFunction();
				}

			else if(_currentID==7){
				if(lock8.enabled==true){
					return;
				}
				selectCarFunction();
				}
	}

	public void selectCarFunction(){
	

		// Written before the scene load so the next scene can read the chosen index.
		PlayerPrefs.SetInt ("carSelected111",_currentID);
		

		int audio=PlayerPrefs.GetInt("soundImage");
		
		if(audio!=1){
			
			GameObject go = GameObject.Find("forSound");
			
			BGSound sound =  go.GetComponent<BGSound>();
			sound.BTEffect();
		}

		Application.LoadLevel("Choose_Location");

	}
	
	private void ShowNext() {
		
		_currentID1++;
		// ShowID wraps the index, so ShowNext on the last car returns to index 0.
		ShowID(_currentID+1);
		unableDisableLock ();
	}
	
	private void ShowPrevious() {

		_currentID1--;

		ShowID(_currentID-1);
		unableDisableLock ();
	}	
	
	private void ShowID(int ID) {

		// Wraps out-of-range requests. With eight cars, -1 becomes 7 and 8 becomes 0.
		if (ID < 0) {
			
			ID = GOList.Length - 1;
		} else if (ID > GOList.Length - 1) {
			
			ID = 0;
		}
		
		// The old car is hidden before _currentID changes, because after the assignment the old
		// index is no longer known.
		GOList[_currentID].SetActive(false);
		
		_currentID = ID;
		
		
		GOList[_currentID].SetActive(true);

	}

	public void goSplash(){

		GameObject go1 = GameObject.Find("forADD");
		
		if(go1){
			GoogleMobileAdsDemoScript add1 = go1.GetComponent<GoogleMobileAdsDemoScript>();
			add1.showI();
		}

		int audio=PlayerPrefs.GetInt("soundImage");

		if(audio!=1){

			GameObject go = GameObject.Find("forSound");

			BGSound sound =  go.GetComponent<BGSound>();
			sound.BTEffect();
		}
		Application.LoadLevel ("SplashScreen");


	}

	public void setHighScore(){
	
			// Missing keys read as 0, so a new player sees 0 for both values.
			float highScore=PlayerPrefs.GetFloat("highScore");
	
			float totalMoney=PlayerPrefs.GetFloat ("TotalMoney");
	
			// The "0" format rounds to a whole number, so a stored 12.6 is shown as 13.
			fullscore.text=highScore.ToString("0");
			fullMoney.text=totalMoney.ToString("0");
	}

	public void unlockFirstCar(){
		
		// Each unlock method only records a price and a car number and opens the confirmation; no
		// money is taken until yesCutCarMoney runs.
		cutPrice=5;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 1);
		
	}

	public void unlockSecondCar(){

		cutPrice=6;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 2);
		
	}
	
	public void unlockThirdCar(){

		cutPrice=7;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 3);
		
	}
	
	public void unlockForthCar(){
		
		cutPrice=8;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 4);
		
	}
	
	public void unlockFifthCar(){
		
		cutPrice=9;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 5);
		
	}
	
	public void unlocksixthCar(){
		
		cutPrice=10;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 6);
		
	}
	
	public void unlockSeventhCar(){
		
		cutPrice=11;
		alert1.enabled=true;
		PlayerPrefs.SetInt ("urCar", 7);
		
	}

	/// <summary>
	/// Closes the confirmation and leaves money, cutPrice and urCar as they are.
	/// </summary>
	public void noBackCar(){
		
		alert1.enabled=false;
		
	}

	public void yesCutCarMoney(){
		
		float fullMoneyCount=PlayerPrefs.GetFloat ("TotalMoney");
		
		// When money is short the alert just closes; for example, TotalMoney 6 with cutPrice 7
		// changes nothing.
		if(fullMoneyCount<cutPrice){
			alert1.enabled=false;
			return;
		}
		
		// With TotalMoney 20 and cutPrice 7, the stored value becomes 13.
		fullMoneyCount-=cutPrice;
		PlayerPrefs.SetFloat ("TotalMoney", fullMoneyCount);
		// For stored car numbers 3 to 7 the matching unlockedCar key is set to 1 and that car's
		// lock and price images are hidden. Other numbers take the money but change no unlock key.
		int urCarr=PlayerPrefs.GetInt ("urCar");
		
		if(urCarr==3){
			PlayerPrefs.SetInt ("unlockedCar3", 1);
			lock3.enabled=false;
			carprice3.enabled=false;
			
		}
		if(urCarr==4){
			PlayerPrefs.SetInt ("unlockedCar4", 1);
			lock4.enabled=false;
			carprice4.enabled=false;
			
		}
		
		if(urCarr==5){
			PlayerPrefs.SetInt ("unlockedCar5", 1);
			lock5.enabled=false;
			carprice5.enabled=false;
			
		}

		if(urCarr==6){
			PlayerPrefs.SetInt ("unlockedCar6", 1);
			lock6.enabled=false;
			carprice6.enabled=false;
			
		}

		if(urCarr==7){
			PlayerPrefs.SetInt ("unlockedCar7", 1);
			lock7.enabled=false;
			carprice7.enabled=false;
			
		}


		
		// Refreshes the money text so it shows the value after the deduction.
		setHighScore ();
		
		alert1.enabled=false;
	}

	public void unableDisableLock(){
		

		// Indices 0 and 1 have no lock and hide every lock and price image.
		if(_currentID==0){
			lock3.enabled=false;
			carprice3.enabled=false;
			lock4.enabled=false;
			carprice4.enabled=false;
			lock5.enabled=false;
			carprice5.enabled=false;
			lock6.enabled=false;
			carprice6.enabled=false;
			lock7.enabled=false;
			carprice7.enabled=false;
			lock8.enabled=false;
			carprice8.enabled=false;
			
		}

		if(_currentID==1){
			lock3.enabled=false;
			carprice3.enabled=false;
			lock4.enabled=false;
			carprice4.enabled=false;
			lock5.enabled=false;
			carprice5.enabled=false;
			lock6.enabled=false;
			carprice6.enabled=false;
			lock7.enabled=false;
			carprice7.enabled=false;
			lock8.enabled=false;
			carprice8.enabled=false;
			
		}
		
		// The unlock key is read before the index check; it only matters when index 2 is shown.
		int urCar3=PlayerPrefs.GetInt("unlockedCar3");
		// For each index from 2 to 7 every pair is hidden, except that the pair for that car is
		// shown while its unlock key is not 1. For example, at index 3 with unlockedCar4 never
		// set, lock4 and carprice4 are shown.
		if(_currentID==2){
			
			if(urCar3 == 1){

				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;

			}else{
				
				lock3.enabled=true;
				carprice3.enabled=true;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;		
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;

			}
		}
		
		int urcar4=PlayerPrefs.GetInt("unlockedCar4");
		if(_currentID==3){
			
			if(urcar4 == 1){
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}else{
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=true;
				carprice4.enabled=true;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}
		}


		int urcar5=PlayerPrefs.GetInt("unlockedCar5");
		if(_currentID==4){
			
			if(urcar5 == 1){
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}else{
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=true;
				carprice5.enabled=true;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}
		}


		//UNLOCKED 6TH CAR
		int urcar6=PlayerPrefs.GetInt("unlockedCar6");
		if(_currentID==5){
			
			if(urcar6 == 1){
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}else{
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=true;
				carprice6.enabled=true;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}
		}

		int urcar7=PlayerPrefs.GetInt("unlockedCar7");
		if(_currentID==6){
			
			if(urcar7 == 1){
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}else{
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=true;
				carprice7.enabled=true;
				lock8.enabled=false;
				carprice8.enabled=false;
			}
		}

		int urcar8=PlayerPrefs.GetInt("unlockedCar7");
		if(_currentID==7){
			
			if(urcar8 == 1){
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=false;
				carprice8.enabled=false;
			}else{
				
				lock3.enabled=false;
				carprice3.enabled=false;
				lock4.enabled=false;
				carprice4.enabled=false;
				lock5.enabled=false;
				carprice5.enabled=false;
				lock6.enabled=false;
				carprice6.enabled=false;
				lock7.enabled=false;
				carprice7.enabled=false;
				lock8.enabled=true;
				carprice8.enabled=true;
			}
		}
	}
}
