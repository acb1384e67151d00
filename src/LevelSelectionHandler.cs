using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Handles the button events of the level selection screen.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour
{

	//Go back to the previous scene on pressing the back button.
	void Update(){
		// GetKey stays true while the key is held, so the load is requested every frame until the
		// scene changes.
		if (Input.GetKey (KeyCode.Escape)) {
			BackButtonHandler ();
		}
	}

	//This Callback method handles all Buttons events in Level Selection Screen
	public void LevelSelectionEventsHandler(Button button)
	{
		// Matches on the Button's GameObject name, so renaming "Select" or "Back" in the scene
		// stops the match.
		switch (button.name) 
		{
		case "Select":
			Application.LoadLevel ("GamePlay");
			break;
		case "Back":
			BackButtonHandler();
			break;
		}
	}

	//Event handler to Go back to previous scene.
	private void BackButtonHandler()
	{
		Application.LoadLevel ("Main");
	}
}
