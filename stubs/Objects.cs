// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour with its coroutines. A plain replacement that lets the game's scripts run; the
// player loop that drives it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>Copies the object with its children and components into the scene, named "NAME(Clone)".</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component>())
				c.Remap(map);
			foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>())
				Engine.Awake(m);
			return (T)map[original];
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) => Engine.destroyQueue.Add(o);

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset, kept;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "GameObject") : this(name, Engine.buildingAssets) { }

		GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			transform = new Transform();
			Attach(transform);
			if (!asset) Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeSelf; set => SetActive(value); }
		public void SetActive(bool value) => activeSelf = value;

		void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return transform;
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour m && !isAsset) Engine.Awake(m);
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

		/// <summary>This object and its active descendants.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>(components.Where(c => !c.destroyed).OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Renderer renderer => GetComponent<Renderer>();

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => c != transform))
			{
				Component cc = c.Clone();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Names are compared whole, so unlike Unity's GameObject.Find a name containing '/' is not
		/// followed as a path through the hierarchy.
		/// </summary>
		static IEnumerable<GameObject> Live => Engine.objects.Where(g => g.activeInHierarchy);

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) => Live.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that is not defined just matches nothing here, giving null or an empty array,
		/// unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Live.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal override bool alive => !destroyed && gameObject.alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		internal Component Clone() => (Component)MemberwiseClone();

		/// <summary>Fields that pointed inside the original now point at the copy's parts.</summary>
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object copy))
						f.SetValue(this, copy);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 TransformPoint(Vector3 p) => position + rotation * p;

		/// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Begin(this, routine, null);

		/// <summary>Starts the method of that name, private too, so StopCoroutine(name) can end it.</summary>
		public Coroutine StartCoroutine(string methodName) =>
			Engine.Begin(this, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null), methodName);

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.methodName == methodName) c.done = true;
		}

	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
