/*
 * Each frame casts an unlimited ray straight down from the object and logs the name of whatever it
 * hits.
 */
using UnityEngine;

public class PlainerDetection : MonoBehaviour {

	void Start () {
	
	}
	
	
	void Update () {
		
		Ray r = new Ray(transform.position,-transform.up);
		RaycastHit hitInfo;
		if(Physics.Raycast(r,out hitInfo)){

			Debug.DrawRay(r.origin,r.direction);
			Debug.Log("Hit object: "+hitInfo.transform.name);
		}
		
		
	}
}
