using UnityEngine;

/// <summary>
/// Only logs on start; it keeps no state.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Debug.Log ("This is Level Objective Start");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
