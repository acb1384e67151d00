/*
 * Sets the VehicleControl hudSpeed to 1 when a touch begins on this object's DialogButton, and
 * sets it back to 0 when that button raises its TouchDown or TouchDrag event.
 */
using UnityEngine;

public class Accelrate : MonoBehaviour
{
	public VehicleControl driveScript;

	// Use this for initialization
	void Start ()
	{
		DialogButton btn = gameObject.GetComponent<DialogButton> ();
		btn.TouchBegin_Click_Event += clickStart;
		btn.TouchDown_Click_Event += clickEnd;
		btn.TouchDrag_Click_Event += clickEnd;
	}

	void Update ()
	{

	}
	
	private void clickStart (GameObject obj)
	{
		driveScript.hudSpeed = 1f;
		Debug.Log ("Accelrate Touch Begin");
	}

	private void clickEnd (GameObject obj)
	{
		driveScript.hudSpeed = 0f;
		Debug.Log (" Accelrate Touch End");
	}
}
