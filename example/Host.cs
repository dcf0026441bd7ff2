using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: makes the kept sound and ad objects, registers the scenes, loads the
/// splash screen and carries out the typed commands.
/// </summary>
public static class Host
{
	static readonly StringBuilder output = new StringBuilder();
	static string lastLine;
	static int repeats;

	/// <summary>A fresh start with the settings in prefsPath.</summary>
	public static void Boot(string prefsPath)
	{
		Engine.Reset();
		Engine.Output = Print;
		PlayerPrefs.path = prefsPath;
		Scenes.Register();
		Scenes.MakeSound();
		var ads = new GameObject("forADD");
		ads.AddComponent<GoogleMobileAdsDemoScript>();
		UnityEngine.Object.DontDestroyOnLoad(ads);
		Load("SplashScreen");
		Console.Write(Flush());
	}

	/// <summary>Loads a scene as Application.LoadLevel does, then runs the frame that starts its scripts.</summary>
	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Carries out one typed command; answers what it printed.</summary>
	public static string Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.FirstOrDefault())
			{
				case null: break;
				case "load": Load(w[1]); break;
				case "click": Click(w[1], w.Skip(2).ToArray()); SceneManager.LoadPending(); break;
				case "slide": GameObject.Find(w[1]).GetComponent<Slider>().value = Number(w[2]); break;
				case "key": Input.SetKey(Enum.Parse<KeyCode>(w[1]), w[2] == "down"); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
				case "wait": Engine.Run(Number(w[1])); break;
				case "show": Show(); break;
				case "prefs": foreach (string p in PlayerPrefs.Lines()) Print(p.Replace('\t', ' ')); break;
				default: Print("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e)
		{
			Print("error: " + ((e as TargetInvocationException)?.InnerException ?? e).Message);
		}
		PlayerPrefs.Save();
		return Flush();
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>Calls the public method of that name on the scene's script that has it, as its button would.</summary>
	static void Click(string method, string[] args)
	{
		var scripts = Engine.Objects.Where(g => g.activeInHierarchy).OrderBy(g => IsKept(g.transform.root.gameObject))
			.SelectMany(g => g.GetComponents<MonoBehaviour>());
		foreach (MonoBehaviour s in scripts)
		{
			MethodInfo m = s.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length
				&& !m.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)));
			if (m == null) continue;
			m.Invoke(s, m.GetParameters().Select((p, i) => Convert.ChangeType(Number(args[i]), p.ParameterType)).ToArray());
			return;
		}
		Print("no script has " + method);
	}

	static bool IsKept(GameObject g) => g.name == "forSound" || g.name == "forADD";

	/// <summary>Prints the scene, the enabled canvases with their enabled texts, images and buttons, and the sounds playing.</summary>
	static void Show()
	{
		Print("scene " + SceneManager.GetActiveScene().name);
		foreach (Canvas c in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Canvas>()).Where(c => c && c.enabled))
		{
			Print("canvas " + c.gameObject.name);
			foreach (Behaviour b in c.gameObject.GetComponentsInChildren<Behaviour>().Where(b => b.enabled))
			{
				if (b is Text t) Print($"  text {t.gameObject.name}: {t.text}");
				if (b is RawImage i) Print($"  image {i.gameObject.name}" + (i.texture ? $" ({i.texture.name})" : ""));
				if (b is Button u) Print($"  button {u.gameObject.name}" + (u.interactable ? "" : " (not interactable)"));
			}
		}
		var sounds = Engine.Objects.Select(g => g.GetComponent<AudioSource>()).Where(a => a && a.isPlaying).Select(a => a.gameObject.name);
		Print("sounds playing: " + string.Join(", ", sounds));
	}

	/// <summary>Prints a line; the same line again is counted, not printed, as a console collapses it.</summary>
	static void Print(string line)
	{
		if (line == lastLine) { repeats++; return; }
		EndRepeats();
		output.AppendLine(line);
		lastLine = line;
	}

	static void EndRepeats()
	{
		if (repeats > 0) output.AppendLine($"  (the line above {repeats} more times)");
		repeats = 0;
	}

	static string Flush()
	{
		EndRepeats();
		lastLine = null;
		string s = output.ToString();
		output.Clear();
		return s;
	}
}
