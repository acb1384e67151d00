/*
 * Wires the pause dialog's three buttons to the shared PauseScipt. Each handler first resumes
 * through it, then resume stays in the scene while restart and main menu load a scene.
 */
using UnityEngine;

public class PauseDialouge : MonoBehaviour
{
		public PauseScipt pauseScript;
		public DialogButton resumeButton;
		public DialogButton restart;
		public DialogButton mainMenu;


		public static event System.Action resetGameEvent;
		public static event System.Action MainMenuEvent;


		// Use this for initialization
		void Start ()
		{


					// Subscriptions are made once in Start, and the empty OnDisable removes none.
					resumeButton.TouchDown_Click_Event += resumeButtonAction;
					restart.TouchDown_Click_Event += restartButtonAction;
					mainMenu.TouchDown_Click_Event += mainmeuButtonAction;
					
				

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void resumeButtonAction (GameObject obj)
		{
				pauseScript.ResumeGame ();
		}

		void restartButtonAction (GameObject obj)
		{
				pauseScript.ResumeGame ();
				// ResumeGame runs first so Time.timeScale is back to 1 before the new scene loads.
				// It does nothing if the game was not paused.
				Application.LoadLevel ("GamePlay");
		}

		void mainmeuButtonAction (GameObject obj)
		{
		
				 MoPubAds.hideBanner (false);
				pauseScript.ResumeGame ();
				Application.LoadLevel ("Main");
				
						
		}

		void OnDisable ()
		{
		}
}
