using UnityEngine;

/// <summary>
/// Empty component; no field or callback here does anything.
/// </summary>
public class HookScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
