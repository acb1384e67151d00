using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu driven by UI Button callbacks, matched on the button's GameObject name.
/// </summary>
public class MainMenuHandler : UnityEngine.MonoBehaviour
{
	public GameObject exitDialog; //Exit Dialog shows upon clicking back-android button

	//Buttons in the current scene
	public Button playButton;
	public Button moreAppsButton;

	void Start(){
		exitDialog.SetActive (false);
	}

	//To Exit the game on pressing back button
	void Update(){
		if (Input.GetKey (KeyCode.Escape)) {//On clicking back button
			//Disable the buttons Enabling as damage Solution for hitting backbutton while showing exit-dialog
			playButton.enabled = false;
			moreAppsButton.enabled = false;

			exitDialog.SetActive (true);
		}
	}

	//This Callback method handles all Buttons events in MainMenu Screen
	public void MainManuEventsHandler(Button button)
	{
		switch (button.name) {
		
		case "Play":
			Application.LoadLevel("Level Selection");
			break;

		case "MoreApps": 
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Game+Maker");
			break;

		case "Yes": 
			// Application.Quit has no effect in the editor.
			Application.Quit ();
			break;

		case "No":
			//Enable the buttons Disabled as damage Solution for hitting backbutton while showing exit-dialog
			playButton.enabled = true;
			moreAppsButton.enabled = true;

			exitDialog.SetActive (false);
			break;

		}
	}
	
}
