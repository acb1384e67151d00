/*
 * On each TouchDown of the attached DialogButton, turns off every camera object in the array and
 * turns on the next one, wrapping back to the first after the last.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour
{
	public GameObject[] cameras;
	int currentIndex;

	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<DialogButton> ().TouchDown_Click_Event += switchCamera;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	private void switchCamera (GameObject obj)
	{
		Debug.Log ("Camera Switcher Hit, cameras.length:" + cameras.Length);

		for (int i = 0; i < cameras.Length; i++) {
			cameras [i].SetActive (false);
		}

		// currentIndex starts at 0, so the first press shows cameras[1]; with three cameras the
		// order of presses is 1, 2, 0, 1.
		currentIndex= currentIndex+1;
		Debug.Log ("CurrentIndexCamera"+currentIndex);

		if (currentIndex < cameras.Length) {
			cameras [currentIndex].SetActive (true);
		} else {
			currentIndex = 0;
			cameras [currentIndex].SetActive (true);
		}
	}
	void OnDisable()
	{

	}
}
