// Plain stand-in for the iTween tween plug-in (can't be had here): MoveTo moves the object to the given x/y/z
// (absent keys keep their value) over "time" seconds of frames, then sends "onComplete" to "onCompleteTarget"
// (default: the moved object). Written from the scripts' calls.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack }
	public enum LoopType { none }

	Vector3 from, to;
	float duration, elapsed;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	// A new tween on an object replaces the one it has.
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween> () ?? target.AddComponent<iTween> ();
		tween.enabled = true;
		tween.elapsed = 0f;
		Vector3 p = target.transform.position;
		tween.from = p;
		tween.to = new Vector3 (Value (args, "x", p.x), Value (args, "y", p.y), Value (args, "z", p.z));
		tween.duration = Value (args, "time", 1f);
		tween.onComplete = args ["onComplete"] as string;
		tween.onCompleteTarget = args ["onCompleteTarget"] as GameObject ?? target;
	}

	static float Value (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01 (elapsed / duration) : 1f;
		transform.position = from + (to - from) * t;
		if (t < 1f)
			return;
		enabled = false;
		if (onComplete != null)
			onCompleteTarget.SendMessage (onComplete);
	}
}
