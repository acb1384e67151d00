using UnityEngine;

/// <summary>
/// Only logs a message on start; there is no other behaviour.
/// </summary>
public class ObjectivesController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		Debug.Log ("This is Level Objects Controller Start");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
