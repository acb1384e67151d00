using UnityEngine;

public class TowingTyre_Suv : MonoBehaviour
{
	public VehicleControl drive_Controller;
	
	// Update is called once per frame
	void Update ()
	{
		// Turns only while the accelerate button holds hudSpeed at exactly 1.
		if (drive_Controller.hudSpeed == 1.0f) {
			gameObject.transform.Rotate (5.0f, 0.0f, 0.0f);
		}
	}
}
