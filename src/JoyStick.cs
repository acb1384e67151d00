using UnityEngine;

/// <summary>
/// On-screen stick with a collider. A press that starts on it is followed while held; GetPosition is
/// the offset from the press point divided by radius (pixels), at most length 1, and zero when not held.
/// </summary>
public class JoyStick : MonoBehaviour
{
	public float radius = 100f;

	bool held;
	Vector2 pressPoint;
	Vector2 position;
	RaycastHit hit;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.gameObject == gameObject) {
			held = true;
			pressPoint = Input.mousePosition;
		}
		if (!held || !Input.GetMouseButton (0)) {
			held = false;
			position = Vector2.zero;
			return;
		}
		position = ((Vector2)Input.mousePosition - pressPoint) / radius;
		if (position.magnitude > 1f)
			position = position / position.magnitude;
	}

	public Vector2 GetPosition ()
	{
		return position;
	}
}
