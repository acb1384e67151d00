using UnityEngine;

public class CameraRotation : MonoBehaviour {

	public Transform cameraTarget;
	Ray camRay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 heading = cameraTarget.position - transform.position;
		float distance = heading.magnitude;
		// If the camera sits on the target, distance is 0 and the direction becomes NaN.
		Vector3 direction = heading / distance; // This is now the normalized direction.
		Debug.DrawLine(transform.position, transform.position + direction, Color.red);
	}
}
