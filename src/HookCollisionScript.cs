/*
 * Watches for contact with objects tagged "hook". Each frame it casts an unlimited ray along this
 * object's local down axis and logs what it hits, logging separately for an object named "trali".
 * Collision stay and exit set and clear isCollidedWithHook. While that flag is false, a hook
 * trigger looks five parents up from the hook for a DriveScript_OilTAnker.
 */
using UnityEngine;

public class HookCollisionScript : MonoBehaviour 
{
private RaycastHit hit;
private Ray myRay;

private DriveScript_OilTAnker dsObj;
private bool isCollidedWithHook = false;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 forward = transform.TransformDirection( Vector3.up );
		if( Physics.Raycast( transform.position , -forward , out hit ) )
		{
			Debug.DrawLine( transform.position, hit.point, Color.red );
			
			Debug.Log(" Raycast Collider Name = " + hit.collider.gameObject.name );
			
			// This matches the object's name, not its tag.
			if( hit.collider.gameObject.name == "trali" )
			{
				Debug.Log("pipes Unloaded");
			}
		}
		Debug.Log("Ray Cast not hit " + hit );
		
	}

	void OnCollisionStay( Collision collision )
	{
		Debug.Log("OIL BARREL OnCollisionStay " + collision.collider.tag + "   " + collision.collider.name );
		// The flag is set on the first stay contact with a hook, so the lookup is not repeated on
		// every physics step while contact lasts.
		if( !isCollidedWithHook &&  collision.collider.tag == "hook" )
		{
			dsObj = transform.GetComponent<DriveScript_OilTAnker>();

			isCollidedWithHook = true;
		}
	}

	void OnCollisionExit( Collision collision )
	{
		Debug.Log("OIL BARREL OnCollisionExit " + collision.collider.tag + "   " + collision.collider.name );
		if( collision.collider.tag == "hook" )
		{
			isCollidedWithHook = false;
		}
	}

	void OnTriggerEnter( Collider other )
	{
		Debug.Log("OIL BARREL OnTriggerEnter " + other.collider.tag + "   " + other.collider.name );

		if( !isCollidedWithHook && other.collider.tag == "hook" )
		{
			Debug.Log("OIL BARREL OnTriggerEnter ============================ Colided");

			// The hook's collider must sit at least five levels below that ancestor, or a null
			// parent throws here.
			Debug.Log( "" + other.collider.gameObject.transform.parent.parent.parent.parent.parent.name );

			dsObj = other.collider.gameObject.transform.parent.parent.parent.parent.parent.GetComponent<DriveScript_OilTAnker>();
			if( !dsObj )
			{
				Debug.Log( "" + other.collider.gameObject.transform.parent.parent.parent.parent.parent.name );
	
				Debug.Log("OIL BARREL OnTriggerEnter ============================ NOT ColLided");
			}
			
		}
	}
}
