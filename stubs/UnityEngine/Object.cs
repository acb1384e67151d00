// Plain stand-in for Unity (the engine can't be had here): objects, components, messages and coroutines,
// only as far as the project's scripts use them. Written from the scripts' calls, not from Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static implicit operator bool (Object o) { return Alive (o); }
		public static bool operator == (Object a, Object b)
		{
			if (!Alive (a) || !Alive (b))
				return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return GetInstanceID (); }

		public static void Destroy (Object obj, float t = 0f) { Host.ScheduleDestroy (obj, Time.time + t); }

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }

		public static Object[] FindObjectsOfType (Type type)
		{
			var found = GameObject.ActiveComponents ().Where (c => type.IsInstanceOfType (c)).ToArray ();
			var result = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return result;
		}

		public static Object Instantiate (Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			return Clone (go, go.transform.position, go.transform.rotation, original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			return Clone (go, position, rotation, original);
		}

		// Clones the hierarchy inactive, copies the components' serialized fields with references inside the
		// clone pointed at the clone, then gives the clone the original's active state.
		static Object Clone (GameObject go, Vector3 position, Quaternion rotation, Object original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneObject (go, null, map);
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map) {
				var src = pair.Key as Component;
				if (src == null || src is Transform)
					continue;
				// Public and [SerializeField] fields, and every field of types in this assembly,
				// are copied whatever their type, and a value outside the clone, lists and
				// dictionaries included, is shared by reference; Unity copies only serializable
				// fields and gives each clone its own lists.
				for (Type t = src.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (t != typeof(MonoBehaviour) && (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined (typeof(SerializeField), false)))
							f.SetValue (pair.Value, Remap (f.GetValue (src), map));
				((Component)pair.Value).OnCloned ();
			}
			copy.SetActive (go.activeSelf);
			return map [original];
		}

		static GameObject CloneObject (GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (go.name, false);
			copy.tag = go.tag;
			map [go] = copy;
			map [go.transform] = copy.transform;
			copy.transform.CopyLocal (go.transform, parent);
			foreach (Component c in go.components.Skip (1))
				map [c] = copy.AddComponent (c.GetType ());
			foreach (Transform child in go.transform)
				CloneObject (child.gameObject, copy.transform, map).SetActive (child.gameObject.activeSelf);
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals (o, null) && map.ContainsKey (o))
				return map [o];
			Array a = value as Array;
			if (a != null && typeof(Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
				Array b = Array.CreateInstance (a.GetType ().GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++)
					b.SetValue (Remap (a.GetValue (i), map), i);
				return b;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool active)
		{
			this.name = name;
			this.active = active;
			components.Add (new Transform { gameObject = this });
			all.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			Host.ActivationChanged (this, was);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy)
				Host.Activate (c);
			return c;
		}

		public T GetComponent<T> () where T : class { return GetComponent (typeof(T)) as T; }
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public T GetComponentInChildren<T> () where T : class
		{
			T c = GetComponent<T> ();
			if (c != null)
				return c;
			foreach (Transform child in transform)
				if (child.gameObject.activeInHierarchy && (c = child.gameObject.GetComponentInChildren<T> ()) != null)
					return c;
			return null;
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour> ().ToList ())
				received |= Host.Call (mb, methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		// A snapshot of the components of the active objects.
		internal static List<Component> ActiveComponents ()
		{
			return all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToList ();
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a '/'-separated path through
		/// children.
		/// </summary>
		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.activeInHierarchy && g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }

		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T> (); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }

		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		internal virtual void OnActivated () { }
		internal virtual void OnCloned () { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (this is MonoBehaviour)
					Host.EnabledChanged ((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;
		internal List<Routine> routines = new List<Routine> ();
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>> ();

		public static void print (object message) { Debug.Log (message); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var r = new Routine { body = routine };
			routines.Add (r);
			r.Step (this);
			return new Coroutine ();
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = Host.FindMethod (GetType (), methodName);
			return StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		public void Invoke (string methodName, float time)
		{
			invokes.Add (new KeyValuePair<string, float> (methodName, Time.time + time));
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	internal class Routine
	{
		internal IEnumerator body;
		internal float wakeAt;
		internal int wakeFrame;
		internal bool done;

		// Runs to the next yield: WaitForSeconds waits on scaled time, anything else waits a frame.
		internal void Step (MonoBehaviour owner)
		{
			try {
				if (!body.MoveNext ()) {
					done = true;
					return;
				}
			} catch (Exception e) {
				done = true;
				Debug.Log ("Exception: " + e);
				return;
			}
			// A yielded Coroutine waits only one frame here, since only WaitForSeconds is told
			// apart; Unity waits until the yielded coroutine has finished.
			var wait = body.Current as WaitForSeconds;
			wakeAt = Time.time + (wait != null ? wait.seconds : 0f);
			wakeFrame = Time.frameCount + 1;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.All)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
