/*
 * When this object's animation stops playing, activates flug and deactivates this object's parent,
 * which also deactivates this object.
 */
using UnityEngine;

public class FlugAnimationChek : MonoBehaviour {

	public GameObject flug;

	void Update () {

		if(!gameObject.animation.isPlaying)
		{
		flug.SetActive(true);
			this.gameObject.transform.parent.gameObject.SetActive(false);
		}
	
	}
}
