using UnityEngine;

public class AttackHingeOnCLick : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Both TouchBegin and TouchDown events are routed to the same onClick handler.
		gameObject.GetComponent<DialogButton> ().TouchBegin_Click_Event += this.onClick;
		gameObject.GetComponent<DialogButton> ().TouchDown_Click_Event += this.onClick;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void onClick (GameObject sender)
	{
	}
	
	private void onClickUp (GameObject sender)
	{
	}
}
