/*
 * Drives crane parts by index. Start freezes every object's clip at speed 0. AnimateArms either
 * adds speed to a clamped swing angle for index 2 on the two named cranes, or sets a clip's
 * playback speed, so parts move only while input stays nonzero.
 */
using UnityEngine;

public class TruckAnimator : MonoBehaviour 
{
	public Transform[] objects;
	public float horizRotate =0f;
	
	// Use this for initialization
	void Start () 
	{
		for( int i=0; i<objects.Length; i++ )
		{
			objects[i].animation[objects[i].animation.clip.name].speed = 0.0f;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void AnimateArms( int index, float speed )
	{
		if( index == 2 && gameObject.name == "digerCrane 1")
		{
			horizRotate+= speed;
			// Example: 54.9 plus 0.3 gives 55.2, which clamps to 55.
			horizRotate = Mathf.Clamp(horizRotate,-55,55);  
			objects[index].transform.localRotation =  Quaternion.Euler (0,horizRotate,0);		
		}
		else		
		if(index ==2 && gameObject.name =="lifterCraneClone")
		{
			horizRotate+= speed/6;
			horizRotate = Mathf.Clamp(horizRotate,50,144);  
			objects[index].transform.localRotation =  Quaternion.Euler (horizRotate,95,86);		
		}
		
		else
		{
			// Time is held within 0 to 1 before the new speed is applied.
			objects[index].animation[objects[index].animation.clip.name].time = Mathf.Clamp( objects[index].animation[objects[index].animation.clip.name].time, 0, 1 );
			objects[index].animation[objects[index].animation.clip.name].speed = speed;
		}
	}

	public void OnAnimationCompleteEvent()
	{
	
	}
}
