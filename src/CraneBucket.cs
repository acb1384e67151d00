/*
 * Tracks whether a crane bucket carries mud, using the playback times of its own animation and its
 * parent's. Each frame it compares those times with last frame's to tell when a clip is running
 * backwards. While its own clip is, a raycast picks up "MudMud" objects, or unloads onto a "trali"
 * object and calls ObjectiveCompleted. Loading hides the mud hit and shows the child "Mud_small".
 */
using UnityEngine;

public class CraneBucket : MonoBehaviour 
{
	private GameObject mudObjectBucket;
	private bool arm1enable = false;
	private bool arm2enable = false;
	private bool isMudLoaded = false;
	private bool arm1pos = false;
	private float arm2Time = 0;
	private float arm1Time = 0;
	public CraneObjective craneObjective;
	
	public GameObject mud1;
	public GameObject mud2;
	public GameObject mud3;
	public GameObject mud4;
	public GameObject mud5;

	private RaycastHit hit;
	private Ray myRay;

	private bool[] arrMudBool = new bool[5];

	private bool isMudTrue1 = false;
	private bool isMudTrue2 = false;

	void Start () 
	{
		// Start needs a child named exactly "Mud_small".
		mudObjectBucket = transform.FindChild("Mud_small").gameObject;

		for( int i = 0; i < arrMudBool.Length; i++ )
		{
			arrMudBool[i] = false;
		}

		isMudTrue1 = false;
		isMudTrue2 = false;
	}

	void Update () 
	{
		// Compare before arm2Time is overwritten: stored 0.5 and current 0.4 means the parent clip
		// moved backwards, so arm1enable is true.
		arm1enable = arm2Time > transform.parent.animation[transform.parent.animation.clip.name].time;
		arm2Time = transform.parent.animation[transform.parent.animation.clip.name].time;
		// True once the bucket's own clip is past 0.2 seconds.
		arm1pos = transform.animation[transform.animation.clip.name].time > 0.2 ;
		arm2enable = arm1Time > transform.animation[transform.animation.clip.name].time;
		arm1Time = transform.animation[transform.animation.clip.name].time;

		if( arm2enable )
		{
			Vector3 forward = transform.TransformDirection( Vector3.forward );
			// The ray points opposite the bucket's local forward axis and has no length limit.
			if( Physics.Raycast( transform.position , -forward , out hit ) )
			{
				Debug.DrawLine( transform.position, hit.point, Color.red );

				Debug.Log("hit object:" + hit.collider.name );
			
				if( hit.collider.tag == "MudMud")
				{
					Debug.Log("Mud Collided =============================================================== 11 " + arm1enable + " " + arm1pos + " " + isMudLoaded );
					if( !isMudLoaded )
					{
						hit.collider.gameObject.SetActive( false );
						mudObjectBucket.SetActive( true );
						isMudLoaded = true;

						// Marks the first unset slot, so once all five are set, further loads mark
						// nothing.
						for( int index = 0; index < arrMudBool.Length; index++ )
						{
							if( !arrMudBool[index] )
							{
								arrMudBool[index] = true;
								break;
							}
						}
					}
				}

				// A mud hit cannot also be a trali hit, so loading and unloading never happen in
				// the same frame.
				if( isMudLoaded && hit.collider.gameObject.tag == "trali" )
				{
					Debug.Log("Mud Unloaded");
					mudObjectBucket.SetActive( false );
					arm2enable = false;
					isMudLoaded = false;
					craneObjective.ObjectiveCompleted();

					isMudTrue1 = false;
					isMudTrue2 = false;
				}
			}
		}
	}

	void OnTriggerEnter( Collider other )
	{
		Debug.Log("OnTrigger crane bucket");

		if( other.collider.tag == "MudMud")
		{
			Debug.Log("Mud Collided =============================================================== 11 " + arm1enable + " " + arm1pos + " " + isMudLoaded );

			// The trigger path loads only while the parent clip runs backwards and the bucket clip
			// is past 0.2.
			if( arm1enable && arm1pos )
			{
				if( !isMudLoaded )
				{
					other.collider.gameObject.SetActive( false );
					mudObjectBucket.SetActive( true );
					isMudLoaded = true;

					for( int index = 0; index < arrMudBool.Length; index++ )
					{
						if( !arrMudBool[index] )
						{
							arrMudBool[index] = true;
							break;
						}
					}
				}
			}
		}
	}
}
