using UnityEngine;

/// <summary>
/// Attaching this has no effect, since both callbacks are empty.
/// </summary>
public class GunFiring : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
