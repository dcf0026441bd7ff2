// Stand-in for what the Unity engine draws and plays: lights, renderers, materials, shaders,
// textures, animations, particles, sounds, canvases and the UI elements. Each only keeps its state,
// which the host's "show" command prints.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Light : Behaviour { }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		/// <summary>One instance per name.</summary>
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>A blank placeholder for art.</summary>
	public class Texture : Object { }

	public class Animation : Behaviour
	{
		readonly HashSet<string> playing = new HashSet<string>();

		public bool Play(string clip) { playing.Add(clip); return true; }
		public void Stop(string clip) => playing.Remove(clip);
		public bool IsPlaying(string clip) => playing.Contains(clip);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>A blank sound of the given length.</summary>
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		float played;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; played = 0; }
		public void Stop() => isPlaying = false;

		/// <summary>A sound that does not loop ends after its clip's length.</summary>
		internal void Advance(float dt)
		{
			played += dt;
			if (isPlaying && !loop && played >= (clip?.length ?? 0)) isPlaying = false;
		}
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
