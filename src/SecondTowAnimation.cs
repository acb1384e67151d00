/*
 * When a collider with the configured tag enters this trigger, it waits three seconds and disables
 * this object's box collider to stop further triggers. It then hides the previous truck, its towed
 * object and 2d object, and shows the next truck and towed object.
 */
using UnityEngine;
using System.Collections;

public class SecondTowAnimation : MonoBehaviour {
	public GameObject PreviousTruck_Tow;
	public GameObject Previous_Towing_Object;
	public GameObject Previous_Tow_truck_2d;
	public GameObject NextTruck_Tow;
	public GameObject NextTowing_Object;
	public string ObjectTag="Default";

	void OnTriggerEnter(Collider collidedObject)
	{
		if (collidedObject.tag == ObjectTag) {
			StartCoroutine(SecondTowDelay ());
		}
	}
	IEnumerator SecondTowDelay()
	{
		yield return new WaitForSeconds (3);
		GetComponent<BoxCollider>().enabled = false;
		Previous_Tow_truck_2d.SetActive (false);
		PreviousTruck_Tow.SetActive (false);
		Previous_Towing_Object.SetActive (false);
		NextTowing_Object.SetActive (true);
		NextTruck_Tow.SetActive (true);
	}
}
