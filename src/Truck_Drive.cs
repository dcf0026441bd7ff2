/*
 * Drives a player-controlled truck along an endless road, and runs the traffic, coins, score and
 * crash sequence around it. Start reads saved PlayerPrefs values (location, mode, chosen truck,
 * density) to set up lights and shaders, and to place the first traffic prefabs ahead of the
 * truck. Each frame, Update steers from device tilt, recycles road sections and out-of-range
 * traffic ahead of the truck, recomputes the score and casts side rays to count overtakes. Each
 * physics step, RunTruck applies throttle, decay, braking and speed caps, and adds up distance;
 * coins behind the truck are also removed. The first collision with an Enemy-tagged object stops
 * camgo, freezes the rigidbody and starts pullBack and camAnim; camAnim pauses time and calls
 * gameOverMenu, which adds the run's coin value to saved money.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Truck_Drive : MonoBehaviour {
	/// <summary>
	/// Reassigned from this object's own Rigidbody in Start, so any Inspector value is replaced
	/// before use.
	/// </summary>
	public Rigidbody rb;
	/// <summary>
	/// After a crash, camAnim moves this transform 0.5 units forward along world z ten times.
	/// </summary>
	public Transform main;
	/// <summary>
	/// Prefabs for same-direction traffic. The generate methods recognise clones only by the names
	/// "enemy1(Clone)" to "enemy8(Clone)", so these prefabs must carry the matching names to be
	/// recycled.
	/// </summary>
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Truck5;
	public GameObject Truck6;
	public GameObject Truck7;
	public GameObject Truck8;
	
	/// <summary>
	/// Prefabs for oncoming traffic. In WayMode 2, Start places them at negative x with a 180
	/// degree yaw, and generateLeftTraffic recycles clones named "rev1(Clone)" to "rev8(Clone)".
	/// </summary>
	public GameObject rev1;
	public GameObject rev2;
	public GameObject rev3;
	public GameObject rev4;
	public GameObject rev5;
	public GameObject rev6;
	public GameObject rev7;
	public GameObject rev8;
	public float turn;
	public GameObject Coin_Prefab;
	/// <summary>
	/// HUD readouts. speed_txtobj and dist_txtobj are rewritten every physics step, score_txtobj
	/// every frame, and coin_txtobj on each pickup.
	/// </summary>
	public Text speed_txtobj, dist_txtobj, coin_txtobj, score_txtobj;
	public RawImage volIcon;
	public Texture volOnIcon;
	public Texture volOffIcon;
	/// <summary>
	/// GameOverMenu, ScreenMenu and loadingmenu are re-read through GetComponent in Start.
	/// GameOverMenu, pushMenu and loadingmenu start hidden and are shown by the crash, pause and
	/// reload paths.
	/// </summary>
	public Canvas GameOverMenu, ScreenMenu,pushMenu,loadingmenu;
	public RawImage dashboard;
	/// <summary>
	/// The texts from YourScore down to Finalscore form the end-of-run breakdown; gameOverMenu
	/// fills them in every mode except WayMode 3.
	/// </summary>
	public Text YourScore;
	public Text DistanceT1;
	public Text OvertakeT2;
	public Text SpeedT3;
	public Text coisT4;
	public Text TotalDistanceT1;
	public Text TotalOvertakeT2;
	public Text TotalSpeedT3;
	public Text TotalcoisT4;
	public Text Finalscore;
	
	/// <summary>
	/// Set to the truck's current z before each traffic object is checked, and used as the base z
	/// when that object is moved ahead.
	/// </summary>
	private float LastCarZ = 0f;
	
	float createDistMin = 50f;
	float createDistMax = 100f;
	/// <summary>
	/// Distance value, in the same units as distanceTravelled, at which Update last made an extra
	/// SpawnCar call. The score also uses it as its distance term, so the displayed score only
	/// counts distance in steps of at least 0.01.
	/// </summary>
	private float MyDist = 0f;
	/// <summary>
	/// Run distance shown as KM: world units moved per physics step divided by 2000, so 2000 units
	/// adds 1.0.
	/// </summary>
	float distanceTravelled =0;
	/// <summary>
	/// Held by the gas button through OnGasDown and OnGasUp; RunTruck also accepts the Up arrow
	/// key.
	/// </summary>
	private bool GasOn = false;
	/// <summary>
	/// Held by the brake button; RunTruck also accepts the Down arrow key.
	/// </summary>
	public bool BrakeOn = false;
	bool LeftCheck=false;
	bool RightCheck=false;
	/// <summary>
	/// Truck position at the previous physics step. RunTruck measures distance against it and then
	/// overwrites it.
	/// </summary>
	private Vector3 LastPos;
	/// <summary>
	/// Rigidbody speed magnitude, refreshed at the start of Update and at the start of RunTruck.
	/// </summary>
	public float MySpeed;
	/// <summary>
	/// Coins picked up in this run. Each is worth 11 in the live score and 5 in the end summary and
	/// in saved money.
	/// </summary>
	long CoinAmount = 0;
	/// <summary>
	/// Loaded from the "PlayerMode" pref. In Start, 2 places traffic in both directions, 3 places
	/// density-driven traffic without coins or score HUD, and any other value places same-direction
	/// traffic only. SpawnCar sends 1 to generateTraffic, 3 to generateTraffic1 and every other
	/// value to both two-way recyclers.
	/// </summary>
	int WayMode = 0;
	/// <summary>
	/// Live score recomputed every frame by calculationYourScore, and shown as YourScore at game
	/// over.
	/// </summary>
	public float MyTotalScore;
	/// <summary>
	/// Grows by 0.1 per physics step while the truck is faster than 100.
	/// </summary>
	private float SpeedUpCount=0;
	/// <summary>
	/// Number of Enemy cars counted by the side rays; each car counts only while its
	/// AutoEnemy2.givePoint is 1.
	/// </summary>
	public int overTake;
	/// <summary>
	/// animCoin plays on each counted overtake. animspeed plays once the speed limit rises, and
	/// stopanim stops it two seconds later.
	/// </summary>
	public Animation animCoin;
	public Animation animspeed;
	GameObject theenemy;
	/// <summary>
	/// direction and direction1 hold the truck's local left and right in world space. hit receives
	/// the results of both raycasts.
	/// </summary>
	Vector3 direction;
	Vector3 direction1;
	RaycastHit hit;
	RaycastHit hit1;
	/// <summary>
	/// r1, r2 and r3 are shown together with the score, distance and coin texts, except in WayMode
	/// 3.
	/// </summary>
	public RawImage r1;
	public RawImage r2;
	public RawImage r3;
	public RawImage LeftBT;
	public RawImage RightBT;
	public RawImage LightBT;
	/// <summary>
	/// Both particle systems play while gas is held and stop otherwise.
	/// </summary>
	public ParticleSystem leftparticle;
	public ParticleSystem rightparticle;
	/// <summary>
	/// Start picks one of two sets from "PlayerLocation": 1 or 3 enables sunlight only; 2 or 4
	/// enables moonlight, carfocus and both head lights. leftbrack and rightbrack follow the brake
	/// button.
	/// </summary>
	public Light sunlight;
	public Light moonlight;
	public Light carfocus;
	public Light lefthead;
	public Light righthead;
	public Light leftbrack;
	public Light rightbrack;
	
	private static int flag2;
	private GameObject enemy;
	private GameObject bus;
	private GameObject rc;
	private GameObject revb;
	private bool sf;
	private bool ts = true;
	private float breakspeed = 20f;
	/// <summary>
	/// Speed cap used while gas is held. RunTruck resets it each physics step to 150, or to 200
	/// once distanceTravelled passes 2; it is never set for a carSelect outside 0 to 7.
	/// </summary>
	private float SpeedLimit;
	/// <summary>
	/// Floor speed used when coasting slowly or braking. RunTruck sets it to 50 each physics step
	/// for carSelect 0 to 7.
	/// </summary>
	public float MinSpeed;
	/// <summary>
	/// Holds the latest Shader.Find result before it is assigned to the renderers. shader2 does the
	/// same for the second backlight in the brake handlers.
	/// </summary>
	private Shader shader;
	private Shader transparent1;
	private Shader shader2;
	public float TempXX;
	public int MoveMove;
	public float sp;
	
	void Awake () {
	}
	private static int flag1=0;
	public float CAR_ROTATION = 1000;
	// Use this for initialization
	void Start () {


		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved "sound1" the music
		// switches to the play-area track. An object named "forSound" must exist here, or
		// GetComponent is called on null.
		if (PlayerPrefs.GetInt("sound1") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();	
			soundScript.bgStop ();
			soundScript.playAreaPlay();
		}
		// Started by name so that OnCollisionEnter can stop it with StopCoroutine("camgo"). Its
		// first sample comes one second later, after rb has been assigned below.
		StartCoroutine("camgo");


		// The ad object is optional; when present, its banner is hidden for the duration of play.
		GameObject foradd = GameObject.Find ("forADD");
		if (foradd) {
			GoogleMobileAdsDemoScript AdMobScript = foradd.GetComponent <GoogleMobileAdsDemoScript> ();	
			AdMobScript.HideBannerAds();
		}
		// Marks the starting camera view; cameraset later writes 2 to the same key.
		PlayerPrefs.SetInt ("cameraview", 1);
		rb = GetComponent<Rigidbody>();
		// GetComponent<Canvas> on a Canvas returns that same component, so these lines leave the
		// references pointing at the same objects.
		ScreenMenu = ScreenMenu.GetComponent<Canvas>();
		GameOverMenu = GameOverMenu.GetComponent<Canvas>();
		loadingmenu = loadingmenu.GetComponent<Canvas>();
		// Game-over, pause, dashboard and loading UI all start hidden; they are shown later by
		// camAnim, pushAlert and ReloadScene.
		GameOverMenu.enabled = false;
		pushMenu.enabled = false;
		dashboard.enabled = false;
		loadingmenu.enabled = false;
		// Seeds the distance measurement so the first physics step measures only real movement,
		// not the distance from the world origin.
		LastPos = transform.position;
		// Sunlight starts off, so any location other than 1 to 4 keeps the scene's remaining
		// lights as authored, but without the sun.
		sunlight.enabled = false;
		leftparticle.Stop ();
		rightparticle.Stop ();
		leftbrack.enabled = false; rightbrack.enabled = false;
		WayMode = PlayerPrefs.GetInt("PlayerMode");
		int Location = PlayerPrefs.GetInt ("PlayerLocation");
		// Locations 1 and 3 give the backlights the Unlit/Texture shader. OnBrakeDown switches
		// them to Diffuse and OnBrakeUp restores Unlit/Texture.
		if (Location == 1 || Location == 3) {
			sunlight.enabled = true;
			moonlight.enabled = false;
			carfocus.enabled = false;
			lefthead.enabled = false;
			righthead.enabled = false;
			// FindWithTag returns null when no object has the tag, and the next access to its
			// renderer would then throw. Both tagged backlights must therefore be present in the
			// scene.
			GameObject backlight1 = GameObject.FindWithTag ("backlight1");
			shader = Shader.Find("Unlit/Texture");
			backlight1.renderer.material.shader = shader;
			GameObject backlight2 = GameObject.FindWithTag ("backlight2");
			shader = Shader.Find("Unlit/Texture");
			backlight2.renderer.material.shader = shader;
		}else if (Location == 2 || Location == 4) {
			sunlight.enabled = false;
			moonlight.enabled = true;
			carfocus.enabled = true;
			lefthead.enabled = true;
			righthead.enabled = true;
			GameObject backlight1 = GameObject.FindWithTag ("backlight1");
			shader = Shader.Find("Diffuse");
			backlight1.renderer.material.shader = shader;
			GameObject backlight2 = GameObject.FindWithTag ("backlight2");
			shader = Shader.Find("Diffuse");
			backlight2.renderer.material.shader = shader;
			
			shader = Shader.Find("Diffuse");
			// In PATH_1 and PATH_2, a renderer already using Transparent/Diffuse keeps it and
			// every other renderer gets Diffuse. In PATH_3 to PATH_5, every renderer gets Diffuse.
			transparent1 = Shader.Find("Transparent/Diffuse");
			
			Renderer[] rs1 = PATH_1.GetComponentsInChildren <Renderer> ();
			foreach (Renderer r3 in rs1)
			{
				if(r3.renderer.material.shader == transparent1) {
					r3.renderer.material.shader = transparent1;
				} else {
					r3.renderer.material.shader = shader;
				}
			}
			
			Renderer[] rs2 = PATH_2.GetComponentsInChildren <Renderer> ();
			foreach (Renderer r3 in rs2)
			{
				if(r3.renderer.material.shader == transparent1) {
					r3.renderer.material.shader = transparent1;
				} else {
					r3.renderer.material.shader = shader;
				}
			}
			
			Renderer[] rs3 = PATH_3.GetComponentsInChildren <Renderer> ();
			foreach (Renderer r3 in rs3)
			{
				r3.renderer.material.shader = shader;
			}
			Renderer[] rs4 = PATH_4.GetComponentsInChildren <Renderer> ();
			foreach (Renderer r3 in rs4)
			{
				r3.renderer.material.shader = shader;
			}
			Renderer[] rs5 = PATH_5.GetComponentsInChildren <Renderer> ();
			foreach (Renderer r3 in rs5)
			{
				r3.renderer.material.shader = shader;
			}
		}
		// Two-way mode shows the score HUD. Same-direction trucks go at positive x with yaw 0, and
		// oncoming ones at negative x with yaw 180, from 300 to 1100 units ahead. In branch n, the
		// Truck prefab numbered n+1 is left out, and branch 7 also leaves out Truck1. Any
		// carSelect outside 0 to 7 places no traffic, but coins still start.
		if (WayMode == 2) {
			r1.enabled = true;
			r2.enabled = true;
			r3.enabled = true;
			score_txtobj.enabled = true;
			dist_txtobj.enabled = true;
			coin_txtobj.enabled = true;
			
			// Index of the chosen player truck; the same key is read again in RunTruck every
			// physics step.
			int carSelect = PlayerPrefs.GetInt("carSelected111");
			
			if (carSelect == 0) {
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 1) {
				Instantiate(Truck1, new Vector3 (19f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev1, new Vector3 (-21f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 2) {
				Instantiate(Truck1, new Vector3 (19f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev1, new Vector3 (-21f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 3) {
				Instantiate(Truck1, new Vector3 (19f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev1, new Vector3 (-21f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 4) {
				Instantiate(Truck1, new Vector3 (19f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev1, new Vector3 (-21f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 5) {
				Instantiate(Truck1, new Vector3 (19f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev1, new Vector3 (-21f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 6) {
				Instantiate(Truck1, new Vector3 (19f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.4f, 6.71f, transform.position.z + 1100f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev1, new Vector3 (-21f, 3.78f, transform.position.z + 300f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
			} else if (carSelect == 7) {
				Instantiate(Truck2, new Vector3 (14f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (19f, 4.41f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (3f, 3.92f, transform.position.z + 850f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (14f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 0, 0));
				
				Instantiate(rev2, new Vector3 (-9.37f, 3.53f, transform.position.z + 400f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev3, new Vector3 (-10f, 4.36f, transform.position.z + 550f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev5, new Vector3 (-17.5f, 4.41f, transform.position.z + 800f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev6, new Vector3 (-9.37f, 3.92f, transform.position.z + 920f), Quaternion.Euler (0, 180, 0));
				Instantiate(rev7, new Vector3 (-21f, 3.58f, transform.position.z + 1000f), Quaternion.Euler (0, 180, 0));
			}
			// Coins are spawned only in this branch and in the final else; WayMode 3 has none.
			StartCoroutine(SpawnCoin()); 
		}  else if(WayMode == 3){
			r1.enabled = false;
			r2.enabled = false;
			r3.enabled = false;
			score_txtobj.enabled = false;
			dist_txtobj.enabled = false;
			coin_txtobj.enabled = false;
			var sliderTempx = PlayerPrefs.GetFloat("SLIDER1");
			int carSelect = PlayerPrefs.GetInt("carSelected111");
			
			if (carSelect == 0) {
				// Highest band: six or seven trucks between 200 and 900 units ahead, depending on
				// which prefab the chosen truck index leaves out.
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (-13.4f, 3.58f, transform.position.z + 680f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (1.30f, 3.92f, transform.position.z + 600f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 1) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (-13.4f, 3.58f, transform.position.z + 680f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 7.55f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 2) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (-13.4f, 3.58f, transform.position.z + 680f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 3) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (-13.4f, 3.58f, transform.position.z + 680f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 4) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (-13.4f, 3.58f, transform.position.z + 680f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 5) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (-13.4f, 3.58f, transform.position.z + 680f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 6) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
					
				}
			} else if (carSelect == 7) {
				if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
					
					Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck3, new Vector3 (0.41f, 4.36f, transform.position.z + 350f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck5, new Vector3 (19.4f, 4.41f, transform.position.z + 500f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
					
					Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
					Instantiate(Truck2, new Vector3 (-9.85f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				} else if (sliderTempx > 0.0 && sliderTempx <= 0.1) {
					
				}
			}
		} else {
			r1.enabled = true;
			r2.enabled = true;
			r3.enabled = true;
			score_txtobj.enabled = true;
			dist_txtobj.enabled = true;
			coin_txtobj.enabled = true;
			
			int carSelect = PlayerPrefs.GetInt("carSelected111");
			
			if (carSelect == 0) {
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				
			} else if (carSelect == 1) {
				Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
			} else if (carSelect == 2) {
				Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				
			} else if (carSelect == 3) {
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				
			} else if (carSelect == 4) {
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				
			} else if (carSelect == 5) {
				Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				
			} else if (carSelect == 6) {
				Instantiate(Truck1, new Vector3 (-21f, 3.78f, transform.position.z + 200f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck8, new Vector3 (10.6f, 6.71f, transform.position.z + 900f), Quaternion.Euler (0, 0, 0));
				
			} else if (carSelect == 7) {
				Instantiate(Truck2, new Vector3 (0.40f, 3.53f, transform.position.z + 300f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck3, new Vector3 (14f, 4.36f, transform.position.z + 400f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck5, new Vector3 (-17f, 4.41f, transform.position.z + 550f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck6, new Vector3 (-9f, 3.92f, transform.position.z + 700f), Quaternion.Euler (0, 0, 0));
				Instantiate(Truck7, new Vector3 (16.6f, 3.58f, transform.position.z + 800f), Quaternion.Euler (0, 0, 0));
				
			}
			StartCoroutine(SpawnCoin()); 
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Traffic recycling runs every frame here; the distance check further down can run it a
		// second time in the same frame.
		SpawnCar ();
		// Road sections are recycled before steering, so a section the truck has just passed is
		// moved ahead in the same frame.
		path ();
		float truckX = 0;
		MySpeed = rb.velocity.magnitude;
		float moveMin = 0;
		float moveMax = 0;
		LeftBT.enabled=false;
		RightBT.enabled=false;			
		// "SLIDER2" sets the steering gain applied to the device's tilt x: above 0.7 gives 70,
		// above 0.4 gives 40, and 0 to 0.4 gives 10. A missing key reads as 0, which is the lowest
		// gain. A negative value matches no band and leaves the truck unsteered.
		var stieringx = PlayerPrefs.GetFloat("SLIDER2");
		
		if(stieringx > 0.7 && stieringx <= 1.0){
			// The road spans x from -20.15 to 18.02; the same bounds are repeated in each band.
			moveMin = -20.15f;
			moveMax = 18.02f;	
			Vector3 v = rb.position;
			truckX = transform.position.x;
			float x = Input.acceleration.x;
			// Tilt becomes a target yaw in degrees, not a rate. For example, a tilt of 0.5 at gain
			// 70 aims the truck 35 degrees right of straight ahead.
			float turnSpeed = x * 70.0f;
			if(truckX > moveMin && truckX < moveMax){
				if(truckX <= moveMin){
					if(turnSpeed < 0){
						turnSpeed = 0;
					}
				}else if(truckX >= moveMax){
					if(turnSpeed > 0){
						turnSpeed = 0;
					}
				}
				// Slerp with t = deltaTime × 10 closes about a sixth of the gap per frame at 60
				// fps. Because the target has zero pitch and roll, the truck's body is also kept
				// level.
				transform.rotation = Quaternion.Slerp (transform.rotation, 
				                                       Quaternion.Euler (0, turnSpeed, 0), Time.deltaTime * 10);
			}else {
				// Outside the road band, a target pointing further out is zeroed: negative yaw at
				// the left edge and positive yaw at the right edge. The truck can then only
				// straighten or turn back.
				if(truckX <= moveMin){
					if(turnSpeed < 0){
						turnSpeed = 0f;
					}
				}else if(truckX >= moveMax){
					if(turnSpeed > 0){
						turnSpeed = 0;
					}
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, 
				                                       Quaternion.Euler (0, turnSpeed, 0), Time.deltaTime * 10);
			}
			// Beyond an edge, x is pulled back toward it by a fraction 10 × deltaTime. For
			// example, x = -21 with a 0.02 s frame gives Lerp(-21, -20.15, 0.2) = -20.83, so the
			// return takes several frames.
			if (truckX < moveMin) {
				truckX = moveMin;
				v.x = Mathf.Lerp(v.x, truckX, 10 * Time.deltaTime);
				rb.position =v;
			}
			if (truckX > moveMax) {
				truckX = moveMax;
				v.x = Mathf.Lerp(v.x, truckX, 10 * Time.deltaTime);
				rb.position =v;
			}
			
		}else if(stieringx > 0.4 && stieringx <= 7.0){
			moveMin = -20.15f;
			moveMax = 18.02f;
			
			
			Vector3 v = rb.position;
			truckX = transform.position.x;
			float x = Input.acceleration.x;
			float turnSpeed = x * 40.0f;
			if(truckX > moveMin && truckX < moveMax){
				if(truckX <= moveMin){
					if(turnSpeed < 0){
						turnSpeed = 0;
					}
				}else if(truckX >= moveMax){
					if(turnSpeed > 0){
						turnSpeed = 0;
					}
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, 
				                                       Quaternion.Euler (0, turnSpeed, 0), Time.deltaTime * 10);
			}else {
				if(truckX <= moveMin){
					if(turnSpeed < 0){
						turnSpeed = 0f;
					}
				}else if(truckX >= moveMax){
					if(turnSpeed > 0){
						turnSpeed = 0;
					}
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, 
				                                       Quaternion.Euler (0, turnSpeed, 0), Time.deltaTime * 10);
			}
			if (truckX < moveMin) {
				truckX = moveMin;
				v.x = Mathf.Lerp(v.x, truckX, 10 * Time.deltaTime);
				rb.position =v;
			}
			if (truckX > moveMax) {
				truckX = moveMax;
				v.x = Mathf.Lerp(v.x, truckX, 10 * Time.deltaTime);
				rb.position =v;
			}
			
		}else if(stieringx >= 0.0 && stieringx <= 0.4){
			moveMin = -20.15f;
			moveMax = 18.02f;
			
			
			Vector3 v = rb.position;
			truckX = transform.position.x;
			float x = Input.acceleration.x;
			float turnSpeed = x * 10.0f;
			if(truckX > moveMin && truckX < moveMax){
				if(truckX <= moveMin){
					if(turnSpeed < 0){
						turnSpeed = 0;
					}
				}else if(truckX >= moveMax){
					if(turnSpeed > 0){
						turnSpeed = 0;
					}
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, 
				                                       Quaternion.Euler (0, turnSpeed, 0), Time.deltaTime * 10);
			}else {
				if(truckX <= moveMin){
					if(turnSpeed < 0){
						turnSpeed = 0f;
					}
				}else if(truckX >= moveMax){
					if(turnSpeed > 0){
						turnSpeed = 0;
					}
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, 
				                                       Quaternion.Euler (0, turnSpeed, 0), Time.deltaTime * 10);
			}
			if (truckX < moveMin) {
				truckX = moveMin;
				v.x = Mathf.Lerp(v.x, truckX, 10 * Time.deltaTime);
				rb.position =v;
			}
			if (truckX > moveMax) {
				truckX = moveMax;
				v.x = Mathf.Lerp(v.x, truckX, 10 * Time.deltaTime);
				rb.position =v;
			}
		}
		// Each time distanceTravelled has moved more than 0.01 (20 world units) past MyDist, and
		// only after it passes 0.6, MyDist catches up and recycling runs again. MyDist therefore
		// stays 0 for the first 0.6 of the run.
		if (MyDist + 0.01 < distanceTravelled && distanceTravelled > 0.6) {
			MyDist = distanceTravelled;
			SpawnCar ();
			
		}
		// The score is recomputed before the rays run, so an overtake counted this frame shows on
		// the next frame.
		calculationYourScore ();
		
		setRayCastPoint ();
	}
	public void calculationYourScore(){
		
		// Score = coins × 11 + int(MyDist × 20) + int(SpeedUpCount × 8) + overtakes × 5. For
		// example, 3 coins, MyDist 1.25, SpeedUpCount 2.5 and 4 overtakes give 33 + 25 + 20 + 20 =
		// 98.
		MyTotalScore = (CoinAmount * 11) + (int)(MyDist * 20.0f) + (int)(SpeedUpCount * 8.0f);
		MyTotalScore = MyTotalScore + (overTake*5);
		score_txtobj.text = string.Empty + MyTotalScore;
		// A missing "highScore" reads as 0. The saved best is rewritten on every frame in which
		// the live score exceeds it.
		float highscore = PlayerPrefs.GetFloat("highScore");
		if(highscore < MyTotalScore ){
			PlayerPrefs.SetFloat("highScore",MyTotalScore); 
		}
	}
	/// <summary>
	/// Throttle, coin cleanup and the speed bonus run at the physics rate, so their per-step
	/// amounts scale with the fixed timestep rather than the frame rate.
	/// </summary>
	void FixedUpdate () {
		RunTruck ();
		DestroyCoin ();
		SpeedCheckCount ();
	}
	
	public void setRayCastPoint(){
		// The rays point along the truck's own left and right, so they turn with it. Each is cast
		// 7 units, slightly further than the 6-unit debug lines drawn in the editor.
		direction = transform.TransformDirection(Vector3.left);
		direction1 = transform.TransformDirection(Vector3.right);
		Debug.DrawRay (transform.position, direction * 6, Color.red);
		Debug.DrawRay (transform.position, direction1 * 6, Color.red);
		// Only the nearest collider on each side is tested. An Enemy whose AutoEnemy2.givePoint is
		// 1 adds one overtake and has givePoint set to 0, so the same car is not counted again on
		// later frames unless something else resets it.
		if (Physics.Raycast (transform.position, direction, out hit, 7.0f)) {
			if ((hit.collider).gameObject.tag == "Enemy") {
				GameObject car = (hit.collider).gameObject;
				AutoEnemy2 myscr = car.GetComponent<AutoEnemy2> ();
				
				if (myscr) {
					if (myscr.givePoint == 1) {	
						
						animCoin.Play("aa");
						overTake++;
						myscr.givePoint=0;
					}
				}
			}
		}
		// The right-hand ray repeats the left-hand test. A car touched by both rays in one frame
		// is still counted once, because the first hit clears givePoint.
		if (Physics.Raycast (transform.position, direction1, out hit, 7.0f)) {
			if ((hit.collider).gameObject.tag == "Enemy") {
				GameObject car = (hit.collider).gameObject;
				AutoEnemy2 myscr = car.GetComponent<AutoEnemy2> ();
				
				if (myscr) {
					if (myscr.givePoint == 1) {	
						
						animCoin.Play("aa");
						overTake++;
						myscr.givePoint=0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Adds 0.1 per physics step above 100. At a 0.02 s fixed step, one second above 100 adds 5,
	/// which is worth 40 score points.
	/// </summary>
	private void SpeedCheckCount () {
		float SP = rb.velocity.magnitude;
		if (SP > 100) {
			SpeedUpCount = SpeedUpCount + 0.1f;
			
		}
	}
	/// <summary>
	/// Waits two seconds of scaled time and then stops the speed animation that RunTruck started.
	/// </summary>
	IEnumerator stopanim() {
		yield return new WaitForSeconds (2);
		animspeed.Stop ("ssss");
	}
	private void RunTruck () { 
		
		MySpeed = rb.velocity.magnitude;	
		// When "sound2" is 0, the engine sound gets the current speed every physics step. This
		// requires an object named "forSound".
		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();
			soundScript.CurentSpeed = MySpeed;
			soundScript.StartCarEngineSound ();
		}
		int carSelect = PlayerPrefs.GetInt("carSelected111");
		// All eight cases set the same values: floor 50 and cap 150, with the cap raised to 200
		// once distanceTravelled passes 2 (4000 world units). From then on, every physics step
		// replays the animation and starts another stopanim.
		if (carSelect == 0) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 1) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 2) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 3) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 4) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled >2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 5) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 6) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		} else if (carSelect == 7) {
			MinSpeed = 50f;
			SpeedLimit = 150f;
			if (distanceTravelled > 2f) {
				SpeedLimit = 200f;
				animspeed.Play("ssss");
				StartCoroutine(stopanim());
			}
		}
		
		// While gas is held, speed is multiplied each step by the chosen truck's factor: 1.009 for
		// trucks 0 to 2, then 1.02, 1.025, 1.03, 1.03 and 1.04. At 1.009, going from 50 to 150
		// takes about 123 steps, roughly 2.5 s at 0.02 s per step.
		if (GasOn || Input.GetKey(KeyCode.UpArrow)) {
			leftparticle.Play();
			rightparticle.Play();
			if (carSelect == 0) {
				rb.velocity = rb.velocity * 1.009f;
			}
			if (carSelect == 1) {
				rb.velocity = rb.velocity * 1.009f;
			}
			if (carSelect == 2) {
				rb.velocity = rb.velocity * 1.009f;
			}
			if (carSelect == 3) {
				rb.velocity = rb.velocity * 1.02f;
			}
			if (carSelect == 4) {
				rb.velocity = rb.velocity * 1.025f;
			}
			if (carSelect == 5) {
				rb.velocity = rb.velocity * 1.030f;
			}
			if (carSelect == 6) {
				rb.velocity = rb.velocity * 1.030f;
			}
			if (carSelect == 7) {
				rb.velocity = rb.velocity * 1.040f;
			}
			// MySpeed was measured before the multiply, so a step can finish above the cap. For
			// example, 149 × 1.04 = 154.96 is only cut back to the cap on the following step.
			if(MySpeed>SpeedLimit){
				rb.velocity = rb.velocity.normalized * SpeedLimit ;
			}
		} else {
			// Without gas, speed above 50 drops by 0.6 per step, about 30 per second at 0.02 s. At
			// or below 50 it is set to MinSpeed, so coasting settles at 50. A zero velocity
			// normalises to zero and so stays zero.
			leftparticle.Stop();
			rightparticle.Stop();
			if(MySpeed>50){
				float SpeedLimit1 = MySpeed - 0.6f;
				rb.velocity = rb.velocity.normalized * SpeedLimit1 ;
			}else{
				rb.velocity = rb.velocity.normalized * MinSpeed;
			}
		}
		
		
		
		// Braking stacks on top of the coast decay: above MinSpeed it removes 5 more per step, so
		// braking without gas loses 5.6 per step. At or below MinSpeed, speed is set to MinSpeed.
		// Every case applies the same amount.
		if (BrakeOn || Input.GetKey(KeyCode.DownArrow)) {
			if (MySpeed > MinSpeed) {
				int carSelect11 = PlayerPrefs.GetInt("carSelected111");
				if (carSelect11 == 0) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else if (carSelect11 == 1) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else if (carSelect11 == 2) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else if (carSelect11 == 3) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else if (carSelect11 == 4) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else if (carSelect11 == 5) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else if (carSelect11 == 6) {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				} else {
					float Brake_Speed = MySpeed - 5;
					rb.velocity = rb.velocity.normalized * Brake_Speed;
				}
				
			} else {
				rb.velocity = rb.velocity.normalized * MinSpeed;
			}
		} 
		// A constant 10-unit push along world z is added each step after the speed has been set.
		// It is the only thing here that can move a truck whose velocity is exactly zero.
		Vector3 vAcceleration = new Vector3 (0, 0, 10.0f);
		rb.AddForce (vAcceleration);
		
		// Displays the speed measured at the start of this step, before throttle and braking
		// changed it.
		int shownSpeed = (int)Mathf.Round (MySpeed);
		speed_txtobj.text = string.Empty + shownSpeed;
		// Measures straight-line movement, sideways drift included. For example, 100 units/s over
		// a 0.02 s step adds 2 / 2000 = 0.001.
		distanceTravelled += Vector3.Distance (transform.position, LastPos) / 2000.0f;
		LastPos = transform.position;
		dist_txtobj.text = distanceTravelled.ToString ("0.0") + " KM";
	}
	
	/// <summary>
	/// OnGasDown and OnGasUp are button-hold handlers; GasOn stays true until the release event
	/// arrives.
	/// </summary>
	public void OnGasDown(){
		GasOn = true;
	}
	public void OnGasUp(){
		GasOn = false;
	}
	/// <summary>
	/// Turns on the brake lights and swaps the backlight shaders to the opposite of Start's choice:
	/// Unlit/Texture for Locations 2 and 4, Diffuse for 1 and 3. OnBrakeUp swaps them back.
	/// </summary>
	public void OnBrakeDown(){
		leftbrack.enabled = true; rightbrack.enabled = true;
		int Location = PlayerPrefs.GetInt ("PlayerLocation");
		
		if (Location == 2 || Location == 4) {
			GameObject backlight1 = GameObject.FindWithTag ("backlight1");
			shader = Shader.Find("Unlit/Texture");
			backlight1.renderer.material.shader = shader;
			GameObject backlight2 = GameObject.FindWithTag ("backlight2");
			shader2 = Shader.Find("Unlit/Texture");
			backlight2.renderer.material.shader = shader2;
		}else if (Location == 1 || Location == 3) {
			GameObject backlight1 = GameObject.FindWithTag ("backlight1");
			shader = Shader.Find("Diffuse");
			backlight1.renderer.material.shader = shader;
			GameObject backlight2 = GameObject.FindWithTag ("backlight2");
			shader2 = Shader.Find("Diffuse");
			backlight2.renderer.material.shader = shader2;
		}
		BrakeOn = true;
	}
	/// <summary>
	/// Restores the backlight shaders Start assigned for each location and clears the brake flag,
	/// so RunTruck stops the extra 5-per-step braking.
	/// </summary>
	public void OnBrakeUp(){
		leftbrack.enabled = false; rightbrack.enabled = false;
		int Location = PlayerPrefs.GetInt ("PlayerLocation");
		
		if (Location == 2 || Location == 4) {
			GameObject backlight1 = GameObject.FindWithTag ("backlight1");
			shader = Shader.Find("Diffuse");
			backlight1.renderer.material.shader = shader;
			GameObject backlight2 = GameObject.FindWithTag ("backlight2");
			shader2 = Shader.Find("Diffuse");
			backlight2.renderer.material.shader = shader2;
		}
		if (Location == 1 || Location == 3) {
			GameObject backlight1 = GameObject.FindWithTag ("backlight1");
			shader = Shader.Find("Unlit/Texture");
			backlight1.renderer.material.shader = shader;
			GameObject backlight2 = GameObject.FindWithTag ("backlight2");
			shader2 = Shader.Find("Unlit/Texture");
			backlight2.renderer.material.shader = shader2;
		}
		BrakeOn = false;
	}
	/// <summary>
	/// These four handlers only set the left and right flags; steering in Update reads the device
	/// tilt.
	/// </summary>
	public void leftMove(){
		LeftCheck=true;    
		
	}
	public void leftMoveUP(){
		LeftCheck=false; 
	}
	public void RightMove(){
		RightCheck = true;
	}
	public void RightMoveUP(){
		RightCheck = false;
	}
	public void OnHeadLightDown() {
		
	}
	public void OnHeadLightUp() {
		
	}
	/// <summary>
	/// Traffic routing by mode: 1 recycles in fixed lanes, 3 recycles by density, and any other
	/// mode recycles both directions. Same-direction recycling runs before oncoming recycling.
	/// </summary>
	private void SpawnCar() {
		if (WayMode == 1) {
			generateTraffic();
		} else if (WayMode == 3) {
			generateTraffic1();
		}else {
			generateRightTraffic();
			generateLeftTraffic();
		}
	}
	
	/// <summary>
	/// Every Enemy-tagged object more than 700 behind or 1500 ahead gets zero rotation and, if its
	/// name matches, a fixed lane ahead. For example, with the truck at z 5000, "enemy2(Clone)"
	/// goes to (0.40, 3.53, 5410). Matching objects with other names are rotated but not moved.
	/// </summary>
	private void generateTraffic() {
		
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
		foreach (GameObject target in targets) 
		{
			LastCarZ = transform.position.z;	
			float behind = transform.position.z - target.transform.position.z;
			if (behind > 700f || target.transform.position.z - transform.position.z > 1500f) {
				
				
				float createxz = UnityEngine.Random.Range(-21.0f, 19.4f);
				target.transform.rotation = Quaternion.Euler (0f, 0f, 0f); 
				
				if (target.gameObject.name == "enemy1(Clone)") {
					target.transform.position = new Vector3 (-21f, 3.78f, LastCarZ + 1200f);
				}
				if (target.gameObject.name == "enemy2(Clone)") {
					target.transform.position = new Vector3 (0.40f, 3.53f, LastCarZ + 410f);
				}
				if (target.gameObject.name == "enemy3(Clone)") {
					target.transform.position = new Vector3 (14f, 4.36f, LastCarZ + 500f);
				}
				if (target.gameObject.name == "enemy4(Clone)") {
					target.transform.position = new Vector3 (19.4f, 3.82f, LastCarZ + 650f);
				}
				if (target.gameObject.name == "enemy5(Clone)") {
					target.transform.position = new Vector3 (-17f, 4.41f, LastCarZ + 800f);
				}
				if (target.gameObject.name == "enemy6(Clone)") {
					target.transform.position = new Vector3 (-9f, 3.92f, LastCarZ + 900f);
				}
				if (target.gameObject.name == "enemy7(Clone)") {
					target.transform.position = new Vector3 (16.6f, 3.58f, LastCarZ + 1000f);
				}
				if (target.gameObject.name == "enemy8(Clone)") {
					target.transform.position = new Vector3 (10.6f, 6.71f, LastCarZ + 1100f);
				}
				
			}
		}
	}
	
	/// <summary>
	/// Recycles by the same "SLIDER1" bands Start used, giving each moved car a random x between
	/// -21 and 19.4. The top two bands recycle beyond 400 behind, and the third beyond 500. They
	/// move enemy1 to 8, enemy1 to 5 and enemy1 to 3 respectively, while the lowest band moves
	/// nothing.
	/// </summary>
	private void generateTraffic1() {
		
		var sliderTempx = PlayerPrefs.GetFloat("SLIDER1");
		if (sliderTempx > 0.7 && sliderTempx <= 1.0) {
			GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
			foreach (GameObject target in targets) 
			{
				LastCarZ = transform.position.z;	
				float behind = transform.position.z - target.transform.position.z;
				if (behind > 400f || target.transform.position.z - transform.position.z > 1500f) {
					
					// A new random lane is drawn for each out-of-range object, so two cars can
					// land in the same lane.
					float createxz = UnityEngine.Random.Range(-21.0f, 19.4f);
					target.transform.rotation = Quaternion.Euler (0f, 0f, 0f); 
					
					if (target.gameObject.name == "enemy1(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.78f, LastCarZ + 1100f);
					}
					if (target.gameObject.name == "enemy2(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.53f, LastCarZ + 400f);
					}
					if (target.gameObject.name == "enemy3(Clone)") {
						target.transform.position = new Vector3 (createxz, 4.36f, LastCarZ + 500f);
					}
					if (target.gameObject.name == "enemy4(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.82f, LastCarZ + 600f);
					}
					if (target.gameObject.name == "enemy5(Clone)") {
						target.transform.position = new Vector3 (createxz, 4.41f, LastCarZ + 700f);
					}
					if (target.gameObject.name == "enemy6(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.92f, LastCarZ + 800f);
					}
					if (target.gameObject.name == "enemy7(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.58f, LastCarZ + 900f);
					}
					if (target.gameObject.name == "enemy8(Clone)") {
						target.transform.position = new Vector3 (createxz, 6.71f, LastCarZ + 1000f);
					}
					
				}
			}
			
		} else if (sliderTempx > 0.4 && sliderTempx <= 0.7) {
			GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
			foreach (GameObject target in targets) 
			{
				LastCarZ = transform.position.z;	
				float behind = transform.position.z - target.transform.position.z;
				if (behind > 400f || target.transform.position.z - transform.position.z > 1500f) {
					
					float createxz = UnityEngine.Random.Range(-21.0f, 19.4f);
					target.transform.rotation = Quaternion.Euler (0f, 0f, 0f); 
					
					if (target.gameObject.name == "enemy1(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.78f, LastCarZ + 1100f);
					}
					if (target.gameObject.name == "enemy2(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.53f, LastCarZ + 400f);
					}
					if (target.gameObject.name == "enemy3(Clone)") {
						target.transform.position = new Vector3 (createxz, 4.36f, LastCarZ + 500f);
					}
					if (target.gameObject.name == "enemy4(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.82f, LastCarZ + 600f);
					}
					if (target.gameObject.name == "enemy5(Clone)") {
						target.transform.position = new Vector3 (createxz, 4.41f, LastCarZ + 700f);
					}
					
					
				}
			}
			
		} else if (sliderTempx > 0.1 && sliderTempx <= 0.4) {
			GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
			foreach (GameObject target in targets) 
			{
				LastCarZ = transform.position.z;	
				float behind = transform.position.z - target.transform.position.z;
				if (behind > 500f || target.transform.position.z - transform.position.z > 1500f) {
					
					float createxz = UnityEngine.Random.Range(-21.0f, 19.4f);
					target.transform.rotation = Quaternion.Euler (0f, 0f, 0f); 
					
					if (target.gameObject.name == "enemy1(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.78f, LastCarZ + 700f);
					}
					if (target.gameObject.name == "enemy2(Clone)") {
						target.transform.position = new Vector3 (createxz, 3.53f, LastCarZ + 400f);
					}
					if (target.gameObject.name == "enemy3(Clone)") {
						target.transform.position = new Vector3 (createxz, 4.36f, LastCarZ + 500f);
					}
					
				}
			}
		} else if (sliderTempx > 0.0f && sliderTempx <= 0.1) {
			// Lowest density: out-of-range objects are found and measured, but none are moved, so
			// traffic left behind stays there.
			GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
			foreach (GameObject target in targets) 
			{
				
				LastCarZ = transform.position.z;	
				float behind = transform.position.z - target.transform.position.z;
				if (behind > 500f || target.transform.position.z - transform.position.z > 1500f) {
					
					
				}
			}
			
		}
		
	}
	/// <summary>
	/// Recycles same-direction cars more than 900 behind or 2000 ahead to a random x between 3 and
	/// 19.2, 420 to 1400 ahead, with yaw 0. enemy4 has no case. Any oncoming clone in range also
	/// has its rotation zeroed here, but generateLeftTraffic, which runs next, turns it back to
	/// 180.
	/// </summary>
	private void generateRightTraffic() {
		
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
		foreach (GameObject target in targets) 
		{
			LastCarZ = transform.position.z;	
			float behind = transform.position.z - target.transform.position.z;
			if (behind > 900f || target.transform.position.z - transform.position.z > 2000f) {
				
				
				float createxz = UnityEngine.Random.Range(3f, 19.2f);
				target.transform.rotation = Quaternion.Euler (0f, 0f, 0f); 
				
				if (target.gameObject.name == "enemy1(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.78f, LastCarZ + 1400f);
				}
				if (target.gameObject.name == "enemy2(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.53f, LastCarZ + 420f);
				}
				if (target.gameObject.name == "enemy3(Clone)") {
					target.transform.position = new Vector3 (createxz, 4.36f, LastCarZ + 500f);
				}
				
				
				if (target.gameObject.name == "enemy5(Clone)") {
					target.transform.position = new Vector3 (createxz, 4.41f, LastCarZ + 700f);
				}
				if (target.gameObject.name == "enemy6(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.92f, LastCarZ + 900f);
				}
				if (target.gameObject.name == "enemy7(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.58f, LastCarZ + 1000f);
				}
				if (target.gameObject.name == "enemy8(Clone)") {
					target.transform.position = new Vector3 (createxz, 6.71f, LastCarZ + 1150f);
				}
				
			}
		}
	}
	/// <summary>
	/// Recycles oncoming clones with the same 900 and 2000 limits to a random x between -21 and
	/// -7.6, with yaw 180, 300 to 1500 ahead. Same-direction cars already moved by
	/// generateRightTraffic are now in range, so they are left alone.
	/// </summary>
	private void generateLeftTraffic() {
		
		GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
		foreach (GameObject target in targets) 
		{
			LastCarZ = transform.position.z;	
			float behind = transform.position.z - target.transform.position.z;
			if (behind > 900f || target.transform.position.z - transform.position.z > 2000f) {
				
				
				float createxz = UnityEngine.Random.Range(-21.0f, -7.6f);
				target.transform.rotation = Quaternion.Euler (0f, 180f, 0f); 
				if (target.gameObject.name == "rev1(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.78f, LastCarZ + 300f);
				}
				if (target.gameObject.name == "rev2(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.53f, LastCarZ + 550f);
				}
				if (target.gameObject.name == "rev3(Clone)") {
					target.transform.position = new Vector3 (createxz, 4.36f, LastCarZ + 750f);
				}
				
				if (target.gameObject.name == "rev5(Clone)") {
					target.transform.position = new Vector3 (createxz, 4.41f, LastCarZ + 1000f);
				}
				if (target.gameObject.name == "rev6(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.92f, LastCarZ + 1150f);
				}
				if (target.gameObject.name == "rev7(Clone)") {
					target.transform.position = new Vector3 (createxz, 3.58f, LastCarZ + 1250f);
				}
				if (target.gameObject.name == "rev8(Clone)") {
					target.transform.position = new Vector3 (createxz, 6.71f, LastCarZ + 1500f);
				}
				
			}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Road sections that GeneratePath1 (PATH_1 and PATH_2) and GeneratePath2 (PATH_3 to PATH_5)
	/// move forward; Start also re-shades their renderers at Locations 2 and 4.
	/// </summary>
	public GameObject PATH_1; public GameObject PATH_2; public GameObject PATH_3; public GameObject PATH_4; public GameObject PATH_5;
	/// <summary>
	/// Which section moves next: CURENT_TRACK cycles 1 and 2, and CURENT_TRACK2 cycles 1, 2 and 3.
	/// </summary>
	private int CURENT_TRACK = 0,CURENT_TRACK2 = 0;
	/// <summary>
	/// Truck z at which the next section move happens; each crossing raises the threshold by one
	/// section length.
	/// </summary>
	private float Track_POS = 1633,Track_POS2 = 533;
	/// <summary>
	/// Every 2 s of scaled time, places five coins at one random x, 200 to 240 units ahead in
	/// 10-unit steps, lying flat through a 90 degree x rotation. The loop never ends, and it pauses
	/// while timeScale is 0.
	/// </summary>
	IEnumerator SpawnCoin() {
		while(true){
			
			float coinX = UnityEngine.Random.Range(-21.0f, 19.0f);
			Vector3 pos = new Vector3(coinX, 3.0f, transform.position.z + 200);
			Instantiate(Coin_Prefab, pos, Quaternion.Euler(90f,0f,0f));
			Vector3 pos1 = new Vector3(coinX, 3.0f, transform.position.z + 210);
			Instantiate(Coin_Prefab, pos1, Quaternion.Euler(90f,0f,0f));
			Vector3 pos2 = new Vector3(coinX, 3.0f, transform.position.z + 220);
			Instantiate(Coin_Prefab, pos2, Quaternion.Euler(90f,0f,0f));
			Vector3 pos3 = new Vector3(coinX, 3.0f, transform.position.z + 230);
			Instantiate(Coin_Prefab, pos3, Quaternion.Euler(90f,0f,0f));
			Vector3 pos4 = new Vector3(coinX, 3.0f, transform.position.z + 240);
			Instantiate(Coin_Prefab, pos4, Quaternion.Euler(90f,0f,0f));
			yield return new WaitForSeconds(2.0f);
		}
	}
	/// <summary>
	/// Each trigger contact with a Coin-tagged object counts once, since the coin is destroyed in
	/// the same call. The pickup sound plays only when "sound2" is 0.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Coin") {
			if (PlayerPrefs.GetInt("sound2") == 0) {
				GameObject soundObject = GameObject.Find ("forSound");
				BGSound soundScript = soundObject.GetComponent <BGSound> ();	
				soundScript.CoincollectStart();
			}
			CoinAmount += 1;
			coin_txtobj.text = "$ " + CoinAmount;
			
			Destroy(other.gameObject);
		}
	}
	/// <summary>
	/// Removes coins more than 20 units behind the truck every physics step, so missed coins do not
	/// pile up.
	/// </summary>
	private void DestroyCoin() {
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		foreach (GameObject coin in coins) {
			float behind = transform.position.z - coin.transform.position.z;
			if (behind > 20f) {
				Destroy(coin);
			}
		}
	}
	/// <summary>
	/// Samples speed once a second as pullBackFactor = speed / 80, so 160 gives 2. pullBack uses it
	/// as the multiplier for the crash pull-back.
	/// </summary>
	private System.Collections.IEnumerator camgo(){
		while (true) {
			yield return new WaitForSeconds (1f);
			// Samples with scaled time, so sampling stops while the game is paused. The value is
			// only read after a crash.
			pullBackFactor = rb.velocity.magnitude/80f;
		}
	}
	/// <summary>
	/// Stays 0 until camgo's first sample one second in. A crash before that makes pullBack set the
	/// camera distance to 0 on every step.
	/// </summary>
	private float pullBackFactor=0;
	void OnCollisionEnter (Collision col) {
		// Only the first Enemy contact, the crash, freezes pullBackFactor at its last sampled value;
		// once the truck is frozen, later contacts change nothing. Stopping by name works because
		// Start launched camgo by name.
		if (col.gameObject.tag == "Enemy" && transform.rigidbody.constraints != RigidbodyConstraints.FreezeAll) {
			StopCoroutine ("camgo");
			// Crash sound effects play and the engine sound stops only when "sound2" is 0.
			if (PlayerPrefs.GetInt("sound2") == 0) {
				GameObject soundObject = GameObject.Find ("forSound");
				BGSound soundScript = soundObject.GetComponent <BGSound> ();
				soundScript.BTEffect();
				soundScript.AcidentSoundon();
				soundScript.StopCarEngineSound ();
			}
			transform.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			// pullBack and camAnim run side by side. After ten 0.25 s waits, camAnim sets
			// timeScale to 0, which also halts pullBack.
			StartCoroutine (pullBack ());
			StartCoroutine("camAnim");
		}
	}
	/// <summary>
	/// WaitForSeconds(0.001f) ends on the next frame at the earliest, so the camera distance steps
	/// once per frame. pullBackStep starts at -50 and only decreases, so distance = pullBackStep *
	/// pullBackFactor grows in size each frame (pullBackFactor 2 gives -102, -104, ...). Once camAnim
	/// sets Time.timeScale to 0 the scaled wait never completes, which halts this loop.
	/// </summary>
	IEnumerator pullBack(){
		// The short 0.1 s delay lets the crash register before the camera starts pulling back.
		yield return new WaitForSeconds (0.1f);
		while (true) {
			yield return new WaitForSeconds (0.001f);
			// Looks up the "Main Camera" object and its Cam component on every step; both must
			// exist or the loop throws.
			GameObject cameraObject = GameObject.Find("Main Camera");
			Cam cam = cameraObject.GetComponent<Cam>();	
			if(pullBackStep<0){
				pullBackStep--;
				cam.distance= pullBackStep*pullBackFactor;
			}
		}
	}
	/// <summary>
	/// Starts at -50 and is only ever decremented, in pullBack.
	/// </summary>
	private float pullBackStep = -50;
	/// <summary>
	/// Pushes main forward 0.5 units ten times, 0.25 s apart, for 5 units over 2.5 s of scaled
	/// time. It then pauses the game, swaps the HUD for the game-over canvas and builds the
	/// summary.
	/// </summary>
	IEnumerator camAnim(){
		float dealyLook=0.25f;
		
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		yield return new WaitForSeconds(dealyLook);
		main.position = new Vector3(main.position.x,main.position.y,main.position.z+0.5f);
		// With timeScale 0, every scaled wait (coins, camgo, pullBack) stops, while Update keeps
		// running. The menu actions below set timeScale back to 1 before loading a scene.
		Time.timeScale = 0;
		GameOverMenu.enabled = true;
		ScreenMenu.enabled = false;
		gameOverMenu ();
	}
	/// <summary>
	/// Summary weights differ from the live score: distance × 10, speed count × 1, coins × 5 and
	/// overtakes × 50. For example, 3.4, 12.3, 7 and 2 give 34 + 12.3 + 35 + 100, shown as "181".
	/// Unlike the other sound calls, this requires "forSound" whatever the sound settings.
	/// </summary>
	public void gameOverMenu(){
		GameObject foradd = GameObject.Find ("forADD");
		if (foradd) {
			GoogleMobileAdsDemoScript AdMobScript = foradd.GetComponent <GoogleMobileAdsDemoScript> ();
			AdMobScript.showIV();
		}
		
		GameObject soundObject = GameObject.Find ("forSound");
		BGSound soundScript = soundObject.GetComponent <BGSound> ();
		soundScript.StopCarEngineSound ();
		
		float totalDistance = distanceTravelled * 10;
		float totalSpeed = SpeedUpCount;
		float totalCoins = CoinAmount * 5;
		float totalOvertakes = overTake * 50;
		
		// WayMode 3 shows no breakdown and adds no coin money.
		if (WayMode == 3) {
			
		}else {
			YourScore.text = MyTotalScore.ToString ();
			DistanceT1.text = distanceTravelled.ToString("0.0");
			OvertakeT2.text = overTake.ToString("0");
			SpeedT3.text = SpeedUpCount.ToString("0");
			coisT4.text = CoinAmount.ToString();
			TotalDistanceT1.text = totalDistance.ToString("0");
			TotalOvertakeT2.text = totalOvertakes.ToString("0");
			TotalSpeedT3.text = totalSpeed.ToString("0");
			TotalcoisT4.text = totalCoins.ToString("0");
			Finalscore.text = (totalDistance + totalSpeed + totalCoins +  totalOvertakes).ToString("0");
			
			// Each call adds this run's coins × 5 to the saved "TotalMoney"; a missing key starts
			// from 0.
			float totalMoney = PlayerPrefs.GetFloat("TotalMoney");
			float totalMoney1 = totalMoney + totalCoins;
			PlayerPrefs.SetFloat ("TotalMoney", totalMoney1);
		}
		
	}
	/// <summary>
	/// Pauses the game by setting timeScale to 0 and swaps the HUD for the pause canvas. resume
	/// reverses both steps.
	/// </summary>
	public void pushAlert(){
		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();
			soundScript.BTEffect ();
			soundScript.StopCarEngineSound ();
		}
		pushMenu.enabled = true;
		ScreenMenu.enabled = false;
		Time.timeScale = 0.0f;
	}
	/// <summary>
	/// Restores the HUD and timeScale 1; the engine sound restarts only when "sound2" is 0.
	/// </summary>
	public void resume(){
		
		pushMenu.enabled = false;
		ScreenMenu.enabled = true;
		Time.timeScale = 1.0f;
		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();
			soundScript.BTEffect ();
			soundScript.StartCarEngineSound ();
		}
		
		
	}
	/// <summary>
	/// timeScale carries over between scenes, so it is set back to 1 before reloading "WaterTrack";
	/// otherwise the new scene would start frozen.
	/// </summary>
	public void ReloadScene() {
		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();
			soundScript.BTEffect ();
			soundScript.StopCarEngineSound ();
		}
		ScreenMenu.enabled = false;
		GameOverMenu.enabled = false;
		loadingmenu.enabled=true;
		Time.timeScale = 1.0f;
		Application.LoadLevel("WaterTrack");
		
	}
	/// <summary>
	/// Shows an interstitial ad if the ad object exists, resets the time scale, and loads
	/// "SplashScreen".
	/// </summary>
	public void mainMenu() {
		GameObject foradd = GameObject.Find ("forADD");
		if (foradd) {
			GoogleMobileAdsDemoScript AdMobScript = foradd.GetComponent <GoogleMobileAdsDemoScript> ();
			AdMobScript.showIV();
		}
		
		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();
			soundScript.BTEffect ();
			soundScript.StopCarEngineSound ();
		}
		Time.timeScale = 1.0f;
		Application.LoadLevel ("SplashScreen");
	}
	/// <summary>
	/// The lines after LoadLevel still run in this call, so the time scale, button sound and music
	/// are set while the scene change is under way.
	/// </summary>
	public void OnGarageClick() {
		Application.LoadLevel("Choose_Truck");
		Time.timeScale = 1.0f;
		if (PlayerPrefs.GetInt("sound2") == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound soundScript = soundObject.GetComponent <BGSound> ();
			soundScript.BTEffect ();
		}
		if (PlayerPrefs.GetInt("sound1") == 0) {
			GameObject.Find ("forSound").GetComponent <BGSound> ().bgPlay();
		}
	}
	/// <summary>
	/// Camera preset cursor. From 0 or 3 the next call applies the else preset and sets it to 1;
	/// then 1 gives 2 and 2 gives 3, so repeated presses cycle through three views.
	/// </summary>
	public int g=0;
	public void cameraset(){
		GameObject cameraObject = GameObject.Find("Main Camera");
		Cam cam = cameraObject.GetComponent<Cam>();
		if(g == 1){
			cam.height = 50.0f;
			cam.distance = 15f;
			Quaternion target = Quaternion.LookRotation (transform.position);
			Quaternion backup = Quaternion.Euler (new Vector3 (49f, 0, 0));
			// Slerp with t 0 returns its first argument, so the camera gets exactly the fixed
			// pitch (49, 36 or 38 degrees) and the LookRotation value has no effect.
			cam.transform.rotation = Quaternion.Slerp (backup, target, 0f);
			g = 2;
		}else if(g == 2){
			cam.height = 20.0f;
			cam.distance = 15;
			Quaternion target = Quaternion.LookRotation (transform.position);
			Quaternion backup = Quaternion.Euler (new Vector3 (36f, 0, 0));
			cam.transform.rotation = Quaternion.Slerp (backup, target, 0f);
			g = 3;
		}else {
			cam.height = 30.0f;
			cam.distance = 20;
			Quaternion target = Quaternion.LookRotation (transform.position);
			Quaternion backup = Quaternion.Euler (new Vector3 (38f, 0, 0));
			cam.transform.rotation = Quaternion.Slerp (backup, target, 0f);
			g = 1;
			// Only the else preset records camera view 2.
			PlayerPrefs.SetInt ("cameraview", 2);
		}
	}
	
	/// <summary>
	/// Locations 1 and 2 hide every t2-tagged object and recycle PATH_1 and PATH_2; Locations 3 and
	/// 4 hide t1 and recycle PATH_3 to PATH_5. FindGameObjectsWithTag returns only active objects,
	/// so after the first frame these loops find nothing more to hide.
	/// </summary>
	private void path(){
		int Location = PlayerPrefs.GetInt ("PlayerLocation");
		if (Location == 1 || Location == 2) {
			GameObject[] t2s = GameObject.FindGameObjectsWithTag ("t2");
			foreach (GameObject t2 in t2s) {
				t2.SetActive (false);
			}
			GeneratePath1 ();
		}else if (Location == 3 || Location == 4) {
			GameObject[] t1s = GameObject.FindGameObjectsWithTag ("t1");
			foreach (GameObject t1 in t1s) {
				t1.SetActive (false);
			}
			GeneratePath2 ();
		}
	}
	/// <summary>
	/// When the truck passes Track_POS, the threshold moves on 1358.1 and the section behind
	/// leapfrogs two lengths (2716.2) ahead. For example, passing 1633 moves PATH_1 and sets the
	/// next threshold to 2991.1, where PATH_2 moves, and the sequence then returns to PATH_1.
	/// </summary>
	private void GeneratePath1 () {
		if (transform.position.z > Track_POS) {
			Track_POS += 1358.1f;
			CURENT_TRACK++;
			if (CURENT_TRACK > 2) { CURENT_TRACK = 1; }
			if(CURENT_TRACK == 1)
			{
				// x and y are reset to fixed values on every move, so only the section's z is
				// carried over.
				PATH_1.transform.position = new Vector3(0.0f, 31.0f, PATH_1.transform.position.z + 2716.2f);
				
			}
			else if(CURENT_TRACK == 2)
			{
				PATH_2.transform.position = new Vector3(0.0f, 37.70975f, PATH_2.transform.position.z + 2716.2f);
				
			}
		}
	}
	/// <summary>
	/// Works like GeneratePath1 with three sections, each 477.5 long, so each jump is 3 × 477.5 =
	/// 1432.5. Starting at 533, the moves come at 533, 1010.5 and 1488, for PATH_3, PATH_4 and
	/// PATH_5 in turn.
	/// </summary>
	private void GeneratePath2 () {
		if (transform.position.z > Track_POS2) {
			Track_POS2 += 477.5f;
			CURENT_TRACK2++;
			if (CURENT_TRACK2 > 3) { CURENT_TRACK2 = 1; }
			if(CURENT_TRACK2 == 1)
			{
				PATH_3.transform.position = new Vector3(-5.4f, 28.5f, PATH_3.transform.position.z + 1432.5f);
				
			}
			else if(CURENT_TRACK2 == 2)
			{
				PATH_4.transform.position = new Vector3(-5.4f, 28.5f, PATH_4.transform.position.z + 1432.5f);
				
			}
			else if(CURENT_TRACK2 == 3)
			{
				PATH_5.transform.position = new Vector3(-5.4f, 28.5f, PATH_5.transform.position.z + 1432.5f);
				
			}
		}
	}
	
	
	/// <summary>
	/// Each physics step of contact, both rear skidmark components are told whether the touching
	/// object is tagged road. The objects named "RL" and "RR" must exist, since they are looked up
	/// on every call.
	/// </summary>
	void OnCollisionStay(Collision other){
		GameObject rearLeft = GameObject.Find("RL");
		GameObject rearRight = GameObject.Find("RR");
		CarSkidmarks rightMarks = rearRight.GetComponent<CarSkidmarks>();
		CarSkidmarks leftMarks = rearLeft.GetComponent<CarSkidmarks>();
		if (other.gameObject.tag == "road") {
			Debug.Log ("stayyyyyyy");
			leftMarks.collision1 ();
			rightMarks.collision1 ();
		} else if (other.gameObject.tag != "road") {
			leftMarks.notCollision1 ();
			rightMarks.notCollision1 ();
		}
		
		
	}
	
	/// <summary>
	/// Any contact ending turns both skidmarks off, even while another road contact continues,
	/// until the next OnCollisionStay turns them back on.
	/// </summary>
	void OnCollisionExit(Collision other){	
		GameObject rearRight = GameObject.Find("RR");
		CarSkidmarks rightMarks = rearRight.GetComponent<CarSkidmarks>();
		GameObject rearLeft = GameObject.Find("RL");
		CarSkidmarks leftMarks = rearLeft.GetComponent<CarSkidmarks>();
		leftMarks.notCollision1 ();
		rightMarks.notCollision1 ();
	}
	
}
