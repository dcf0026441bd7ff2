/*
 * Scenes get built from nothing but the kept objects: SceneManager runs each registered builder
 * after destroying the root objects that are not kept. The builders wire scripts by reflection, so
 * every string passed to Fill or Set must name a public field of that script, or GetField returns
 * null and the call throws. Canvas gathers filled fields under one root object. Prefab wraps
 * construction in Engine.Asset so cars, coins and road pieces stay out of the scene until
 * instantiated. WaterTrack and Road read the saved truck index to pick the player's truck.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as the editor would have saved them: the objects that the scripts look
/// up by name and tag, and the public fields filled. Blank placeholders stand for art; inspector
/// values that no script sets are plain values chosen so that the game can be played.
/// </summary>
public static class Scenes
{
	/// <summary>The player's lane on the highway: beside the overtaken car's, crossed by lane-changing traffic.</summary>
	public const float PlayerX = -3f;
	/// <summary>Traffic drives slower than the player's coasting speed of 50.</summary>
	public const float TrafficSpeed = 30f;

	public static void Register()
	{
		SceneManager.Register("SplashScreen", SplashScreen);
		SceneManager.Register("Choose_Truck", ChooseTruck);
		// Choose_Location fills no fields: its script sits beside a plain canvas named
		// "LocationScript canvas".
		SceneManager.Register("Choose_Location", () => Canvas(Script<LocationScript>("LocationScript"), null));
		SceneManager.Register("Choose_Mode", ChooseMode);
		SceneManager.Register("WaterTrack", WaterTrack);
		SceneManager.Register("Road", Road);
	}

	/// <summary>"forSound", made once: BGSound keeps it across scenes.</summary>
	public static void MakeSound()
	{
		// Each sound becomes a child of forSound holding one AudioSource, so the sources survive
		// loads along with the object BGSound keeps.
		var sound = Script<BGSound>("forSound");
		Fill(sound, sound.gameObject, "bgSound", "playAreaSound", "clickSound", "engineSound", "coinSound", "accidentSound");
		// These three have no clip; Advance stops only sources that do not loop, so they play
		// until Stop is called.
		sound.bgSound.loop = sound.playAreaSound.loop = sound.engineSound.loop = true;
		// One-shot sounds need a length, since Advance ends a non-looping source once its play
		// time reaches it; the crash ends after 2 seconds, 100 frames of 0.02.
		sound.clickSound.clip = new AudioClip { name = "click", length = 0.2f };
		sound.coinSound.clip = new AudioClip { name = "coin", length = 0.5f };
		sound.accidentSound.clip = new AudioClip { name = "crash", length = 2f };
	}

	static T Script<T>(string name) where T : MonoBehaviour, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Type.GetField(string) sees public fields only, so a misspelled or private name throws here.
	/// </summary>
	static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

	/// <summary>
	/// Fills the named public fields as the editor's references would: a blank texture for a Texture,
	/// else an object of that name under parent, holding a component of the field's type.
	/// </summary>
	static void Fill(object script, GameObject parent, params string[] fields)
	{
		foreach (string field in fields)
		{
			Type type = script.GetType().GetField(field).FieldType;
			// A texture is not a component, so a Texture field gets a bare Texture named after the
			// field and no object.
			if (type == typeof(Texture)) { Set(script, field, new Texture { name = field }); continue; }
			var go = new GameObject(field);
			if (parent) go.transform.parent = parent.transform;
			// A GameObject field takes the new object itself; any other type takes a component
			// added to it, e.g. bgSound becomes a child "bgSound" holding an AudioSource.
			Set(script, field, type == typeof(GameObject) ? go : go.AddComponent(type));
		}
	}

	/// <summary>A canvas in the script's field of that name (or a plain one when field is null), holding the named fields.</summary>
	static GameObject Canvas(MonoBehaviour script, string field, params string[] fields)
	{
		GameObject canvas;
		// A plain canvas is named after the script's object, e.g. "SelectCar canvas".
		if (field == null) (canvas = new GameObject(script.gameObject.name + " canvas")).AddComponent<Canvas>();
		else { Fill(script, null, field); canvas = GameObject.Find(field); }
		// With no parent, Fill made the named field's object at the root, and Find fetched it back
		// by name; the listed fields now become its children.
		Fill(script, canvas, fields);
		return canvas;
	}

	static void SplashScreen()
	{
		var splash = Script<SplashScript>("SplashScript");
		splash.gameObject.AddComponent<PostScore>();
		Canvas(splash, "splash", "BT1", "BT2", "BT3", "BT4", "BT5", "BT6", "btndis");
		Canvas(splash, "option", "sfxSound", "musicSound", "soundon", "soundoff", "musicon", "musicoff");
		Canvas(splash, "nointernet");
		Fill(splash, null, "sfxOn", "sfxOff", "musicOn", "musicOff");
	}

	static void ChooseTruck()
	{
		var shop = Script<SelectCar>("SelectCar");
		shop.GOList = Enumerable.Range(1, 8).Select(i => new GameObject("truck" + i)).ToArray();
		// Range(3, 6) yields 3 through 8, so the canvas gets lock3 to lock8 and carprice3 to
		// carprice8 beside the two totals; trucks 1 and 2 get neither.
		Canvas(shop, null, new[] { "fullscore", "fullMoney" }.Concat(Enumerable.Range(3, 6).SelectMany(i => new[] { "lock" + i, "carprice" + i })).ToArray());
		Canvas(shop, "alert1");
	}

	static void ChooseMode()
	{
		var mode = Script<ModeScript>("ModeScript");
		Canvas(mode, "modescreen", "btndis");
		Canvas(mode, "loading");
		Canvas(mode, "nointernet");
		Canvas(mode, "sensitivity", "slider1", "slider2");
		mode.slider1.value = mode.slider2.value = 0.5f;
	}

	/// <summary>
	/// The asset flag stays set for the whole build, so children that parts adds, such as a car's
	/// left and right, are prefab objects too.
	/// </summary>
	static GameObject Prefab(string name, string tag, Action<GameObject> parts = null) => Engine.Asset(() =>
	{
		var go = new GameObject(name) { tag = tag };
		go.AddComponent<Renderer>();
		parts?.Invoke(go);
		return go;
	});

	static GameObject Car(string name, Type script) => Prefab(name, "Enemy", car =>
	{
		car.AddComponent<Rigidbody>();
		car.AddComponent<BoxCollider>().size = new Vector3(2, 3, 5);
		Component s = car.AddComponent(script);
		Fill(s, car, "right", "left");
		// The script is known only as a Type at run time, so CarSpeed can be reached only through
		// reflection.
		Set(s, "CarSpeed", TrafficSpeed);
	});

	static GameObject Path(string name, Vector3 position)
	{
		var path = new GameObject(name);
		path.transform.position = position;
		// Shader.Find hands back one instance per name, so these shaders are the same objects a
		// later Find of that name returns.
		foreach (string shader in new[] { "Unlit/Texture", "Transparent/Diffuse" })
		{
			var part = new GameObject(name + " " + shader);
			part.transform.parent = path.transform;
			part.AddComponent<Renderer>().material.shader = Shader.Find(shader);
		}
		return path;
	}

	static void WaterTrack()
	{
		int chosen = PlayerPrefs.GetInt("carSelected111");
		// Saved indices 0 to 6 keep their own slot; anything else, such as 7, -1 or 9, falls to
		// the eighth slot.
		int slot = chosen >= 0 && chosen <= 6 ? chosen : 7;
		string[] names = { "truck _1", "H", "truck _3", "truck _4", "truck _5", "truck _6", "truck _7", "truck _8" };

		var tracks = Script<GenerateTracks>("GenerateTracks");
		for (int i = 1; i <= 3; i++) Set(tracks, "RoadObj" + i, Prefab("road piece " + i, "Untagged"));
		GameObject[] slots = Enumerable.Range(1, 8).Select(i => new GameObject("selectCar" + i)).ToArray();
		for (int i = 0; i < 8; i++) Set(tracks, "selectCar" + (i + 1), slots[i]);

		// Only the chosen slot holds a truck; the other seven selectCar objects stay empty.
		var truck = new GameObject(names[slot]) { tag = "car" };
		truck.transform.parent = slots[slot].transform;
		truck.transform.position = new Vector3(PlayerX, 4f, 0f);
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<BoxCollider>().size = new Vector3(2.5f, 3f, 7f);
		var drive = truck.AddComponent<Truck_Drive>();
		foreach (string tag in new[] { "backlight1", "backlight2" })
		{
			var light = new GameObject(tag) { tag = tag };
			light.transform.parent = truck.transform;
			light.AddComponent<Renderer>().material.shader = Shader.Find("Diffuse");
		}
		foreach (string wheel in new[] { "RL", "RR" })
		{
			var marks = new GameObject(wheel).AddComponent<CarSkidmarks>();
			marks.transform.parent = truck.transform;
			Fill(marks, truck, "coras", "skidMarkPrefab");
			marks.coras.name = "wheel " + wheel;
			// RL sits at local x -1 and RR at +1, both at y -1 and z -2.5.
			marks.coras.transform.localPosition = new Vector3(wheel == "RL" ? -1f : 1f, -1f, -2.5f);
			// Fill made the prefab under the truck; it is moved under its own skidmarks object.
			marks.skidMarkPrefab.transform.parent = marks.transform;
		}
		Fill(drive, truck, "carfocus", "lefthead", "righthead", "leftbrack", "rightbrack", "leftparticle", "rightparticle", "animCoin", "animspeed");
		Fill(drive, null, "sunlight", "moonlight", "volOnIcon", "volOffIcon");
		Canvas(drive, "ScreenMenu", "speed_txtobj", "dist_txtobj", "coin_txtobj", "score_txtobj", "r1", "r2", "r3", "dashboard", "LeftBT", "RightBT", "LightBT", "volIcon");
		drive.coin_txtobj.text = "$ 0";
		Canvas(drive, "GameOverMenu", "YourScore", "DistanceT1", "OvertakeT2", "SpeedT3", "coisT4", "TotalDistanceT1", "TotalOvertakeT2", "TotalSpeedT3", "TotalcoisT4", "Finalscore");
		Canvas(drive, "pushMenu");
		Canvas(drive, "loadingmenu");

		var camera = Script<Cam>("Main Camera");
		camera.target = truck.transform;
		// Cam's LateUpdate sets only position, here 30 above and 20 back in z from the truck, e.g.
		// (-3, 34, -20) at the start; the 38 degree pitch is fixed once here.
		camera.distance = 20f;
		camera.height = 30f;
		camera.transform.rotation = Quaternion.Euler(38f, 0f, 0f);
		drive.main = camera.transform;

		// The eighth overtaken car reuses AutoEnemy; the oncoming list has eight different
		// scripts.
		Type[] enemies = { typeof(AutoEnemy), typeof(AutoEnemy2), typeof(AutoEnemy3), typeof(AutoEnemy4), typeof(AutoEnemy5), typeof(AutoEnemy6), typeof(AutoEnemy7), typeof(AutoEnemy) };
		Type[] oncoming = { typeof(RivAutoEnemy1), typeof(RivAutoEnemy2), typeof(RivAutoEnemy3), typeof(RivAutoEnemy4), typeof(RivAutoEnemy5), typeof(RivAutoEnemy6), typeof(RivAutoEnemy7), typeof(RivAutoEnemy8) };
		for (int i = 1; i <= 8; i++)
		{
			Set(drive, "Truck" + i, Car("enemy" + i, enemies[i - 1]));
			Set(drive, "rev" + i, Car("rev" + i, oncoming[i - 1]));
		}
		drive.Coin_Prefab = Prefab("coin", "Coin", coin =>
		{
			BoxCollider box = coin.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(2f, 2f, 1f);
		});

		drive.PATH_1 = Path("PATH_1", new Vector3(0f, 31f, 0f));
		drive.PATH_2 = Path("PATH_2", new Vector3(0f, 37.70975f, 1358.1f));
		// PATH_3 to PATH_5 start at z 0, 477.5 and 955.
		for (int i = 3; i <= 5; i++) Set(drive, "PATH_" + i, Path("PATH_" + i, new Vector3(-5.4f, 28.5f, 477.5f * (i - 3))));
		new GameObject("scenery t1") { tag = "t1" };
		new GameObject("scenery t2") { tag = "t2" };

		var road = new GameObject("road") { tag = "road" };
		// Centred this way, the road spans z -10 to 999990 and x -25 to 25, with its top at y 2.6,
		// which is 1.8 plus half of 1.6.
		road.transform.position = new Vector3(0f, 1.8f, 499990f);
		road.AddComponent<BoxCollider>().size = new Vector3(50f, 1.6f, 1000000f);
	}

	static void Road()
	{
		int chosen = PlayerPrefs.GetInt("carSelected111");
		var ground = new GameObject("ground") { tag = "road" };
		// The ground's top lies at y 0 (centre -1, height 2), running z -1000 to 999000.
		ground.transform.position = new Vector3(0f, -1f, 499000f);
		ground.AddComponent<BoxCollider>().size = new Vector3(40f, 2f, 1000000f);

		// The model's forward is its +X: turned -90 about y, it drives along the road (+z).
		var truck = new GameObject(chosen >= 0 && chosen <= 5 ? (10 + chosen).ToString() : "4");
		// The name above is 10 plus a saved index of 0 to 5, e.g. 3 gives "13"; any other index
		// gives "4".
		truck.transform.position = new Vector3(0f, 1.5f, 0f);
		truck.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		truck.AddComponent<Rigidbody>();
		BoxCollider body = truck.AddComponent<BoxCollider>();
		body.center = new Vector3(0f, 0.5f, 0f);
		body.size = new Vector3(3f, 1.5f, 8f);
		var controller = truck.AddComponent<TruckController>();
		string[] wheels = { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel", "MiddleLeftWheel", "MiddleRightWheel" };
		string[] meshes = { "FL", "FR", "RL", "RR", "ML", "MR" };
		// Wheels and meshes become children named after their fields, which the loop below finds
		// by those names.
		Fill(controller, truck, wheels);
		Fill(controller, truck, meshes);
		for (int i = 0; i < 6; i++)
		{
			// i / 2 gives 0, 0, 1, 1, 2, 2, so x steps 3, 0, -3 across the pairs; even indices sit
			// at z 1.3, odd ones at -1.3, and each wheel shares its mesh's position.
			var local = new Vector3(3f - 3f * (i / 2), -1f, i % 2 == 0 ? 1.3f : -1.3f);
			GameObject.Find(wheels[i]).transform.localPosition = local;
			GameObject.Find(meshes[i]).transform.localPosition = local;
		}
		Fill(controller, null, "move", "resetPoint");
		// The reset point starts at the truck's spawn, (0, 1.5, 0).
		controller.resetPoint.position = truck.transform.position;

		var track = Script<TrackGenerate>("TrackGenerate");
		var path = Script<Path1>("Path1");
		// TrackGenerate and Path1 each get their own three prefabs; none is shared.
		for (int i = 1; i <= 3; i++)
		{
			Set(track, "RoadObj" + i, Prefab("segment " + i, "Untagged"));
			Set(path, "RoadObj" + i, Prefab("path segment " + i, "Untagged"));
		}
	}
}
