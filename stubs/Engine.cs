// Stand-in for the Unity engine's player loop and services: Time, Input, Application, SceneManager,
// PlayerPrefs, Debug and WWW. The host (the example) runs frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The player loop: Start, FixedUpdate and the physics step, Update, coroutines, LateUpdate.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool buildingAssets;
		static double fixedTime, now;
		static int frame;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Where Debug.Log, opened URLs and the stand-in services print.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>Objects built inside are prefabs: kept out of the scene until instantiated.</summary>
		public static GameObject Asset(Func<GameObject> build)
		{
			buildingAssets = true;
			try { return build(); } finally { buildingAssets = false; }
		}

		/// <summary>Every live object in the scene, active or not.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed);

		/// <summary>Forgets every object, coroutine, key and time, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); Physics.contacts.Clear();
			Time.timeScale = 1; fixedTime = now = 0;
			Input.Reset();
			SceneManager.Reset();
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.Forget();
		}

		internal static MethodInfo Method(Type t, string name, int parameters)
		{
			if (!methods.TryGetValue((t, name, parameters), out MethodInfo m))
			{
				for (Type s = t; m == null && s != typeof(MonoBehaviour) && s != null; s = s.BaseType)
					m = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				methods[(t, name, parameters)] = m;
			}
			return m;
		}

		/// <summary>Calls a message such as Update or OnCollisionEnter on a script, private methods too.</summary>
		internal static void Send(MonoBehaviour m, string message, object argument = null)
		{
			MethodInfo mi = Method(m.GetType(), message, argument == null ? 0 : 1);
			if (mi == null) return;
			try { mi.Invoke(m, argument == null ? null : new[] { argument }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Awake(MonoBehaviour m) => Send(m, "Awake");

		internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frame;
			if (!c.routine.MoveNext()) { c.done = true; return; }
			if (c.routine.Current is WaitForSeconds w) c.resumeAt = now + w.seconds;
		}

		/// <summary>The components of that type on the active objects.</summary>
		internal static IEnumerable<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();

		static List<MonoBehaviour> Scripts() => Active<MonoBehaviour>().Where(m => m.alive && m.enabled).ToList();

		static void Call(string message)
		{
			foreach (MonoBehaviour m in Scripts())
				if (m.started && m.alive && m.enabled && m.gameObject.activeInHierarchy) Send(m, message);
		}

		/// <summary>One frame of FrameTime seconds, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			frame++;
			Input.NextFrame();
			float dt = FrameTime * Time.timeScale;
			now += dt;
			for (List<MonoBehaviour> fresh; (fresh = Scripts().Where(m => !m.started).ToList()).Count > 0;)
				foreach (MonoBehaviour m in fresh)
				{
					m.started = true;
					Send(m, "Start");
				}
			for (; fixedTime + Time.fixedDeltaTime <= now + 1e-6; fixedTime += Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Call("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			Call("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.frame == frame) continue;
				if (!c.owner.alive || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				object wait = c.routine.Current;
				if (wait is WaitForSeconds && now < c.resumeAt - 1e-6) continue;
				(wait as WWW)?.Wait();
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			Call("LateUpdate");
			foreach (AudioSource a in Objects.SelectMany(g => g.components).OfType<AudioSource>()) a.Advance(FrameTime);
			foreach (Object o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			SceneManager.LoadPending();
		}

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0; i--) Frame();
		}

		internal static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale = 1f;
	}

	public enum KeyCode { UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), downThisFrame = new HashSet<KeyCode>();

		/// <summary>The device's tilt; the host sets it.</summary>
		public static Vector3 acceleration { get; set; }

		public static bool GetKey(KeyCode key) => held.Contains(key);
		/// <summary>True in the frame the key went down.</summary>
		public static bool GetKeyDown(KeyCode key) => downThisFrame.Contains(key);

		/// <summary>The host holds or releases a key.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && held.Add(key)) pressed.Add(key);
			if (!down) held.Remove(key);
		}

		internal static void NextFrame()
		{
			downThisFrame.Clear();
			downThisFrame.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void Reset() { held.Clear(); pressed.Clear(); downThisFrame.Clear(); acceleration = Vector3.zero; }
	}

	public static class Application
	{
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Engine.Output("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Output(message?.ToString());
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Saved settings, kept in the file at path.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;
		static bool dirty;

		/// <summary>The file the settings live in; setting it reads what that file holds.</summary>
		public static string path
		{
			get => file;
			set
			{
				file = value;
				values.Clear();
				if (!File.Exists(value)) return;
				foreach (string[] p in File.ReadAllLines(value).Select(l => l.Split('\t')).Where(p => p.Length == 3))
					values[p[0]] = p[1] == "int" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static void SetInt(string key, int value) { values[key] = value; dirty = true; }
		public static void SetFloat(string key, float value) { values[key] = value; dirty = true; }

		public static IEnumerable<string> Lines() => values.Select(kv =>
			$"{kv.Key}\t{(kv.Value is int ? "int" : "float")}\t{Convert.ToString(kv.Value, CultureInfo.InvariantCulture)}");

		public static void Save()
		{
			if (dirty && file != null) File.WriteAllLines(file, Lines());
			dirty = false;
		}
	}

	/// <summary>A real HTTP GET, through the proxy that http_proxy names.</summary>
	public class WWW
	{
		readonly Task<string> request;

		public WWW(string url) { request = Task.Run(() => Get(url)); }

		public bool isDone => request.IsCompleted;
		/// <summary>Null when the request succeeded.</summary>
		public string error => isDone ? request.Result : null;

		internal void Wait() => request.Wait();

		static async Task<string> Get(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
			using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			try
			{
				using HttpResponseMessage response = await client.GetAsync(url);
				return response.IsSuccessStatusCode ? null : $"{(int)response.StatusCode} {response.ReasonPhrase}";
			}
			catch (Exception e) { return e.Message; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	/// <summary>Scenes are built by code that the host registers by name.</summary>
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string pending, active;

		public static void Register(string name, Action build) => builders[name] = build;

		public static Scene GetActiveScene() => new Scene { name = active };

		/// <summary>Loads at the end of the frame: every object not kept is destroyed, then the builder runs.</summary>
		public static void LoadScene(string name)
		{
			if (!builders.ContainsKey(name)) throw new ArgumentException("no scene " + name);
			pending = name;
		}

		/// <summary>Completes a load asked for; the host calls it at the end of a button's frame.</summary>
		public static void LoadPending()
		{
			if (pending == null) return;
			active = pending;
			pending = null;
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Engine.Remove(g);
			Physics.contacts.Clear();
			builders[active]();
		}

		internal static void Reset() { builders.Clear(); pending = active = null; }
	}
}
