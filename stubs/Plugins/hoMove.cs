// Plain stand-in for the hoMove waypoint-mover plug-in (can't be had here): moves its object along its
// forward axis at its speed while enabled and not paused. Written from the scripts' calls.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed;
	bool paused;

	public void Pause () { paused = true; }
	public void Resume () { paused = false; }
	public void ChangeSpeed (float value) { speed = value; }

	void Update ()
	{
		if (!paused)
			transform.position += transform.forward * (speed * Time.deltaTime);
	}
}
