/*
 * Plays this object's default legacy animation whenever PlayAnimation is invoked.
 */
using UnityEngine;

public class DoorAnimation : MonoBehaviour {



	void PlayAnimation()
	{
		gameObject.animation.Play();
	}

}
