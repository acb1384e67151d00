using UnityEngine;

/// <summary>
/// Touch button on an object with a collider. Presses are found as BtnScript finds them: a ray from
/// the main camera through the mouse position. TouchBegin when a press starts on it, TouchDown when
/// that press is released on it (the click), TouchDrag once when a held press leaves it.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public event System.Action<GameObject> TouchBegin_Click_Event;
	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchDrag_Click_Event;

	bool pressed;
	RaycastHit hit;
	Ray myRay;

	void Update ()
	{
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		bool onButton = Physics.Raycast (myRay, out hit) && hit.collider.gameObject == gameObject;

		if (Input.GetMouseButtonDown (0) && onButton) {
			pressed = true;
			Raise (TouchBegin_Click_Event);
		}
		// A press that leaves the button is dragged off it and gives no click.
		if (pressed && !onButton) {
			pressed = false;
			Raise (TouchDrag_Click_Event);
		}
		if (pressed && Input.GetMouseButtonUp (0)) {
			pressed = false;
			Raise (TouchDown_Click_Event);
		}
	}

	void Raise (System.Action<GameObject> clickEvent)
	{
		if (clickEvent != null)
			clickEvent (gameObject);
	}
}
