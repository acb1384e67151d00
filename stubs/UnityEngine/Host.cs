// Plain stand-in for Unity (the engine can't be had here): the host's own entry points, not Unity API.
// A host builds a scene under an inactive root, sets the fields, activates it and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<string> log = new List<string> ();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		// Builds the objects of the scene that Application.LoadLevel names.
		public static Action<string> SceneBuilder;

		public static IList<string> Log { get { return log; } }

		// Clears everything between runs: objects, PlayerPrefs, time, input, loaded level and log.
		public static void Reset ()
		{
			DestroyScene ();
			GameObject.all.Clear ();
			destroys.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = 0f;
			Time.frameCount = 0;
			Input.keys.Clear ();
			Input.axes.Clear ();
			Input.touches = new Touch[0];
			Input.buttons = new bool[3];
			Input.mousePosition = Vector3.zero;
			EndInputFrame ();
			SetScreen (960, 640);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = Application.pendingLevel = null;
			SceneBuilder = null;
			log.Clear ();
		}

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void SetPlatform (RuntimePlatform platform) { Application.platform = platform; }

		// Moves the mouse and holds or releases its left button; a change shows as down or up for one frame.
		public static void SetMouse (Vector3 position, bool held)
		{
			Input.mousePosition = position;
			if (held != Input.buttons [0])
				(held ? Input.buttonsDown : Input.buttonsUp) [0] = true;
			Input.buttons [0] = held;
		}

		public static void SetKey (KeyCode key, bool held)
		{
			string name = key.ToString ().ToLowerInvariant ();
			if (held && Input.keys.Add (name))
				Input.keysDown.Add (name);
			if (!held)
				Input.keys.Remove (name);
		}

		public static void SetAxis (string name, float value) { Input.axes [name] = value; }

		public static void SetTouches (params Touch[] touches) { Input.touches = touches; }

		// Runs one frame of the given seconds: Start, Update, Invoke and coroutines, animations, LateUpdate,
		// OnGUI, then the end of the frame (destroys, the input's one-frame flags and a pending level load).
		public static void Frame (float seconds = 0.02f)
		{
			// Frame length is the given seconds, 0.02 by default, not measured time as in Unity's
			// player.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour mb in Behaviours (true))
				if (!mb.started && IsLive (mb)) {
					mb.started = true;
					Call (mb, "Start", null);
				}
			// No FixedUpdate and no collision or trigger messages are sent here, unlike Unity's
			// player loop, so contacts must be sent by hand.
			Broadcast ("Update");
			foreach (MonoBehaviour mb in Behaviours (false)) {
				foreach (var invoke in mb.invokes.Where (i => i.Value <= Time.time).ToList ()) {
					mb.invokes.Remove (invoke);
					Call (mb, invoke.Key, null);
				}
				foreach (Routine r in mb.routines.ToList ())
					if (!r.done && Time.frameCount >= r.wakeFrame && Time.time >= r.wakeAt && mb.gameObject.activeInHierarchy)
						r.Step (mb);
				mb.routines.RemoveAll (r => r.done);
			}
			foreach (Animation a in GameObject.ActiveComponents ().OfType<Animation> ())
				if (a.enabled)
					a.Advance ();
			Broadcast ("LateUpdate");
			Broadcast ("OnGUI");
			foreach (var d in destroys.Where (d => d.Value <= Time.time).ToList ()) {
				destroys.Remove (d);
				DestroyNow (d.Key);
			}
			EndInputFrame ();
			string level = Application.pendingLevel;
			if (level != null) {
				Application.pendingLevel = null;
				DestroyScene ();
				if (SceneBuilder != null)
					SceneBuilder (level);
			}
		}

		static void EndInputFrame ()
		{
			Input.keysDown.Clear ();
			Input.buttonsDown = new bool[3];
			Input.buttonsUp = new bool[3];
		}

		static List<MonoBehaviour> Behaviours (bool enabledOnly)
		{
			return GameObject.ActiveComponents ().OfType<MonoBehaviour> ().Where (mb => !enabledOnly || mb.enabled).ToList ();
		}

		// Sends a per-frame message to every started, live script.
		static void Broadcast (string message)
		{
			foreach (MonoBehaviour mb in Behaviours (true))
				if (mb.started && IsLive (mb))
					Call (mb, message, null);
		}

		static void DestroyScene ()
		{
			foreach (GameObject go in GameObject.all.Where (g => g.transform.parent == null).ToList ())
				DestroyNow (go);
		}

		static bool IsLive (MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static void ScheduleDestroy (Object obj, float at) { destroys.Add (new KeyValuePair<Object, float> (obj, at)); }

		static void DestroyNow (Object obj)
		{
			if (ReferenceEquals (obj, null) || obj.destroyed)
				return;
			var go = obj as GameObject;
			var c = obj as Component;
			if (go != null) {
				if (go.activeInHierarchy)
					Walk (go, false);
				go.transform.SetParent (null);
				MarkDestroyed (go);
			} else if (c != null) {
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy)
					Deactivate ((MonoBehaviour)c, false);
				c.gameObject.components.Remove (c);
			}
			obj.destroyed = true;
		}

		static void MarkDestroyed (GameObject go)
		{
			go.destroyed = true;
			GameObject.all.Remove (go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform)
				MarkDestroyed (child.gameObject);
		}

		internal static void ActivationChanged (GameObject go, bool wasActive)
		{
			if (go.activeInHierarchy != wasActive)
				Walk (go, !wasActive);
		}

		static void Walk (GameObject go, bool activate)
		{
			foreach (Component c in go.components.ToList ()) {
				if (activate)
					Activate (c);
				else if (c is MonoBehaviour)
					Deactivate ((MonoBehaviour)c, true);
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf)
					Walk (child.gameObject, activate);
		}

		// Awake once, then OnEnable while enabled; other components get their own activation.
		internal static void Activate (Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null) {
				c.OnActivated ();
				return;
			}
			if (!mb.awoken) {
				mb.awoken = true;
				Call (mb, "Awake", null);
			}
			if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy) {
				mb.live = true;
				Call (mb, "OnEnable", null);
			}
		}

		static void Deactivate (MonoBehaviour mb, bool stopRoutines)
		{
			if (stopRoutines)
				mb.routines.Clear ();
			if (mb.live) {
				mb.live = false;
				Call (mb, "OnDisable", null);
			}
		}

		internal static void EnabledChanged (MonoBehaviour mb)
		{
			if (mb.gameObject.activeInHierarchy) {
				if (mb.enabled)
					Activate (mb);
				else
					Deactivate (mb, false);
			}
		}

		internal static MethodInfo FindMethod (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue (key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
			return methods [key] = m;
		}

		// Calls a message by name as Unity does, on private methods too; an exception is logged, not thrown.
		internal static bool Call (MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = FindMethod (mb.GetType (), name);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters ();
			if (ps.Length == 1 && arg == null && ps [0].ParameterType.IsValueType)
				arg = Activator.CreateInstance (ps [0].ParameterType);
			try {
				var routine = m.Invoke (mb, ps.Length == 0 ? null : new[] { arg }) as IEnumerator;
				if (routine != null)
					mb.StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				Debug.Log ("Exception: " + e.InnerException);
			}
			return true;
		}
	}
}
