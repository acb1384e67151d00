/*
 * Each frame turns this object to face cameraTarget and draws a one-unit red debug line along its
 * new forward axis; relobj refers to this same transform, not a copy.
 */
using UnityEngine;

public class RayCastTest : MonoBehaviour {
	
	public Transform cameraTarget;
	
	Ray camRay;
	
	void Start () {
	
	}
	
	
	void Update () {
		
		Vector3 fromObjectToTarget = cameraTarget.position - transform.position;
 
		float distance = fromObjectToTarget.magnitude;
		
		Transform relobj=this.transform;
		relobj.LookAt(cameraTarget);
		
		Vector3 directionVector = fromObjectToTarget / distance;
		
		Debug.DrawLine (transform.position, transform.position + relobj.forward, Color.red);
		
		
		
		
	}
}
