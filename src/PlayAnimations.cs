using UnityEngine;

public class PlayAnimations : MonoBehaviour {
	
	public GameObject Next_AnimationObjective;
	public GameObject RenderingObject;

	// Use this for initialization
	void Start () {
		// The ice rendering is only restored when a following objective exists.
		if(Next_AnimationObjective!=null)
		{
			Next_AnimationObjective.SetActive(true);
			
			//Toggle the rendering of ice mesh
			if(RenderingObject!=null)
			{
				RenderingObject.renderer.enabled = true;
				foreach(Transform child in RenderingObject.transform)
				{
					child.renderer.enabled = true;
				}
			}
		}
	}
}
