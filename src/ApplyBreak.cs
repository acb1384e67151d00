using UnityEngine;

public class ApplyBreak : MonoBehaviour
{
	public VehicleControl driveScript;
	// Use this for initialization
	void Start ()
	{
		// hudSpeed is -1 from touch begin until TouchDown or TouchDrag sets it to 0, as in Accelrate.
		DialogButton btn = gameObject.GetComponent<DialogButton> ();
		btn.TouchBegin_Click_Event += clickStart;
		btn.TouchDown_Click_Event += clickEnd;
		btn.TouchDrag_Click_Event += clickEnd;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void clickStart (GameObject obj)
	{
		driveScript.hudSpeed = -1f;
		Debug.Log ("Accelrate Touch Begin");
	}

	private void clickEnd (GameObject obj)
	{
		driveScript.hudSpeed = 0f;
		Debug.Log (" Accelrate Touch End");
	}


}
