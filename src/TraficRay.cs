/*
 * Lets this vehicle detect an object tagged SnowTruck and pause or resume its hoMove component
 * through SendMessage. Touching the truck pauses it and separating resumes it.
 */
using UnityEngine;

public class TraficRay : MonoBehaviour {

	private RaycastHit hit;
	private hoMove move;

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	public bool CheckRaycasting()
	{

		// The origin is shifted 0.2 on world x and -2 on world z. The six-unit forward ray returns
		// true only if the first hit is tagged SnowTruck.
		Vector3 rayOrigin = new Vector3 (this.transform.position.x + 0.2f, this.transform.position.y, this.transform.position.z - 2);
		Debug.DrawRay (rayOrigin, transform.forward * 6, Color.red);
		if(Physics.Raycast (rayOrigin, this.transform.TransformDirection(Vector3.forward), out hit, 6))	
		{
			if (hit.transform.tag == "SnowTruck") {
				Debug.Log("Traffic-Pause");
				return true;
			}
		}

		return false;

	}
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "SnowTruck") {
			gameObject.GetComponent<hoMove>().SendMessage("Pause");
			Debug.Log("Traffic-Pause");
		}
	}
	void OnCollisionExit(Collision col) {
		if (col.gameObject.tag == "SnowTruck") {
			gameObject.GetComponent<hoMove>().SendMessage("Resume");
			Debug.Log("Traffic-Pause");
		}
	}
}
