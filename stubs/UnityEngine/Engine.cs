// Plain stand-in for Unity (the engine can't be had here): time, input, screen, application, log, preferences,
// resources and ray casts, with their state set by the host (see Host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		internal static int frameCount { get; set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow, Return }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string> (), keysDown = new HashSet<string> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey (KeyCode key) { return GetKey (key.ToString ()); }
		public static bool GetKey (string name) { return keys.Contains (name.ToLowerInvariant ()); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key.ToString ().ToLowerInvariant ()); }
		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0f; }
		public static bool GetMouseButton (int button) { return buttons [button]; }
		public static bool GetMouseButtonDown (int button) { return buttonsDown [button]; }
		public static bool GetMouseButtonUp (int button) { return buttonsUp [button]; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	// Unity's numbers: the scripts compare (int)Application.platform with 0 and 7.
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static string pendingLevel;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Always NotReachable in this stub, unlike Unity, which reports the device's network.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			// The name changes at once here, while the scene is built only at the end of the
			// frame; in Unity, loadedLevelName names the scene that has finished loading.
			loadedLevelName = name;
			pendingLevel = name;
		}

		/// <summary>
		/// OpenURL and Quit only log in this stub, whereas Unity opens the address and quits the
		/// player.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("OpenURL: " + url); }
		public static void Quit () { Debug.Log ("Application.Quit"); }
	}

	public static class Handheld
	{
		public static void Vibrate () { Debug.Log ("Handheld.Vibrate"); }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			string line = message == null ? "Null" : message.ToString ();
			Host.log.Add (line);
			Console.WriteLine (line);
		}
		public static void DrawRay (Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color = default(Color)) { }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key, string defaultValue = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void Save () { }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Resources
	{
		// A Sprite named after Resources/<path>.png beside the running program, or null when there is none.
		public static Object Load (string path, Type systemTypeInstance)
		{
			// Any type other than Sprite gives null in this stub, unlike Unity, which also loads
			// other asset types from Resources.
			if (systemTypeInstance != typeof(Sprite) || !File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Sprite { name = Path.GetFileName (path) };
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) { return Raycast (ray.origin, ray.direction, out hitInfo, distance); }

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast (origin, direction, out hitInfo, float.PositiveInfinity); }

		// Against the enabled BoxColliders of active objects, each an axis-aligned box; the nearest hit wins.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (BoxCollider box in GameObject.ActiveComponents ().OfType<BoxCollider> ()) {
				if (!box.enabled)
					continue;
				// The box's rotation is ignored here, whereas in Unity a box collider turns with
				// its object.
				Vector3 c = box.transform.position + box.center, h = Vector3.Scale (box.size, box.transform.lossyScale) / 2;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, half = { Math.Abs (h.x), Math.Abs (h.y), Math.Abs (h.z) };
				for (int i = 0; i < 3 && near <= far; i++) {
					if (Math.Abs (dir [i]) < 1e-7f) {
						if (Math.Abs (o [i]) > half [i])
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (-half [i] - o [i]) / dir [i], t2 = (half [i] - o [i]) / dir [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near >= 0 && near <= best) {
					best = near;
					hitInfo = new RaycastHit { collider = box, point = origin + d * near };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				return GameObject.all.Where (g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		// Orthographic: orthographicSize world units per Screen.height/2 pixels from the screen centre.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 offset = transform.right * ((position.x - Screen.width / 2f) * unit) + transform.up * ((position.y - Screen.height / 2f) * unit);
			return new Ray (transform.position + offset, transform.forward);
		}
	}
}
