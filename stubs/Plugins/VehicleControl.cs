// Plain stand-in for the vehicle physics plug-in (can't be had here): it only holds the values the scripts set.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float hudSpeed;
	public CarSetting carSetting = new CarSetting ();

	[System.Serializable]
	public class CarSetting
	{
		public float wantedRpm;
	}
}
