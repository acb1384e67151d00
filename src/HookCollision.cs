using UnityEngine;

public class HookCollision : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter( Collider collisionTarget )
	{
		Debug.Log("trigger Hit object hit");
		if( collisionTarget.transform.tag == "hook" )
		{
			Debug.Log("hook hit");
			// Moves the hook's parent under this object's parent, so it follows that object from
			// now on.
			collisionTarget.transform.parent.gameObject.transform.parent = gameObject.transform.parent;
		}
	}
}
