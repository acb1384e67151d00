// Plain stand-in for Unity (the engine can't be had here): assets and components that only hold their values,
// and the legacy Animation, whose playing states move on with scaled time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState> ();
		public AnimationClip clip;
		public bool playAutomatically = true;

		public AnimationState this [string name] { get { return states.FirstOrDefault (s => s.name == name); } }
		public bool isPlaying { get { return states.Any (s => s.playing); } }

		public void AddClip (AnimationClip clip, string newName)
		{
			states.Add (new AnimationState { name = newName, length = clip.length });
			if (this.clip == null)
				this.clip = clip;
		}

		public bool Play () { return clip != null && Play (clip.name); }

		public bool Play (string name)
		{
			AnimationState s = this [name];
			if (s == null)
				return false;
			Stop ();
			s.playing = true;
			return true;
		}

		/// <summary>
		/// This switches at once in this stub, unlike Unity, which fades the other states out over
		/// a blend time.
		/// </summary>
		public void CrossFade (string name) { Play (name); }

		public void Stop ()
		{
			foreach (AnimationState s in states) {
				s.playing = false;
				s.time = 0f;
			}
		}

		// A playing state's time moves by speed times deltaTime; it stops at the clip's end.
		internal void Advance ()
		{
			foreach (AnimationState s in states.Where (s => s.playing)) {
				s.time += s.speed * Time.deltaTime;
				if (s.time >= s.length || s.time < 0f)
					s.playing = false;
			}
		}

		internal override void OnActivated ()
		{
			if (playAutomatically && enabled)
				Play ();
		}

		internal override void OnCloned ()
		{
			states = states.Select (s => new AnimationState { name = s.name, time = s.time, speed = s.speed, length = s.length }).ToList ();
		}
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		/// <summary>
		/// Plays nothing in this stub, unlike Unity, which starts the clip's audio.
		/// </summary>
		public void Play () { }
		public void Stop () { }
		public void PlayOneShot (AudioClip clip) { Debug.Log ("PlayOneShot: " + (clip == null ? "null" : clip.name)); }
	}

	public class Renderer : Behaviour { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class TextMesh : Component { public string text = ""; }

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	public class HingeJoint : Component { public Rigidbody connectedBody; }

	public class Collision
	{
		public Collision (Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		/// <summary>
		/// Always returns true and never moves the agent in this stub, unlike Unity, which moves
		/// the agent along a path toward the target.
		/// </summary>
		public bool SetDestination (Vector3 target) { destination = target; return true; }
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}
}
