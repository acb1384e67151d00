using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a cleared stand-in and builds its objects as a scene would hold them.
public abstract class SceneTest : IDisposable
{
	protected readonly List<GameObject> completed = new List<GameObject> ();

	protected SceneTest ()
	{
		Host.Reset ();
		slot = 0;
		LevelObject.Objective_Complete += completed.Add;
	}

	public void Dispose ()
	{
		LevelObject.Objective_Complete -= completed.Add;
		Host.Reset ();
	}

	protected static GameObject Make (string name, GameObject parent) { return Program.Make (name, parent, 0, 0); }

	protected static T Find<T> () where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType (typeof(T)); }

	protected static GameObject Tagged (string name, string tag, Vector3 position)
	{
		GameObject go = Make (name, null);
		go.tag = tag;
		go.transform.position = position;
		go.AddComponent<BoxCollider> ();
		return go;
	}

	// The script on a new object under an inactive scene root, every unset public object field filled
	// with a clickable object of its own name (box collider, sprite renderer, audio source).
	protected static T Script<T> (GameObject root = null) where T : Component
	{
		T script = Make (typeof(T).Name, root ?? Program.Scene ("Scene")).AddComponent<T> ();
		Fill (script);
		return script;
	}

	static int slot;

	protected static void Fill (Component script)
	{
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			bool holder = f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform) || typeof(Component).IsAssignableFrom (f.FieldType);
			if (!holder || f.GetValue (script) != null)
				continue;
			GameObject go = Program.Button (f.Name, script.gameObject, -450 + 100 * (slot % 10), -280 + 50 * (slot++ / 10 % 12));
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<AudioSource> ();
			f.SetValue (script, f.FieldType == typeof(GameObject) ? go : f.FieldType == typeof(Transform) ? go.transform
				: go.GetComponent (f.FieldType) ?? go.AddComponent (f.FieldType));
		}
	}

	protected static void Activate (Component script)
	{
		Transform t = script.transform;
		while (t.parent != null)
			t = t.parent;
		t.gameObject.SetActive (true);
	}

	// The HUD canvas with the children that CanvasHandler looks up by name; dialogs start hidden.
	protected static CanvasHandler Canvas (GameObject root)
	{
		CanvasHandler c = Script<CanvasHandler> (root);
		foreach (string name in new[] { "Pause_Btn", "CameraSwitch", "Controlls", "Steering", "AccelBreak", "RateUsDialog" })
			Make (name, c.mainCanvas);
		foreach (string name in new[] { "Circular", "Accelrometer", "LeftRight" })
			Make (name, c.steeringControlls);
		Make ("Next", c.levelCompleteDialog);
		Make ("Body", c.player);
		foreach (GameObject hidden in new[] { c.levelCompleteDialog, c.levelFailedDialog, c.levelPauseDialog, c.prisonerEscapedDialog, c.controllsDialog, c.prisoner, c.dashbordCamera.gameObject })
			hidden.SetActive (false);
		c.playerHealthVal = 100f;
		return c;
	}

	// The physics message a contact with the other object would cause.
	protected static void Touch (Component target, string message, GameObject other)
	{
		Collider c = other.GetComponent<Collider> () ?? other.AddComponent<BoxCollider> ();
		target.SendMessage (message, message.StartsWith ("OnCollision") ? (object)new Collision (c) : c);
	}

	protected static bool Logged (string text)
	{
		foreach (string line in Host.Log)
			if (line.Contains (text))
				return true;
		return false;
	}
}
