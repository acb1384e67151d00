using UnityEngine;

public class AnimationChecker : MonoBehaviour
{
	public GameObject NextObjective;
	/// <summary>
	/// Set once the next objective is activated, so the hand-off happens only once.
	/// </summary>
	bool destroy;
	// Use this for initialization
	void Start ()
	{
		destroy = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//The animation has completed
		if (!gameObject.animation.isPlaying && !destroy && NextObjective != null) {
			//activate the next objective
			NextObjective.SetActive (true);
			destroy = true;
			gameObject.transform.parent.gameObject.SetActive (false); //disable the parent which should be a box
		}
	}
}
