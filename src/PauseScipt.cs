/*
 * Pauses and resumes play by toggling the pause dialog and Time.timeScale, with gamePaused
 * recording the state. The capitalised PauseGame and ResumeGame also hide or show the canvas,
 * while pauseGame and resumeGame touch only the dialog and time scale.
 */
using UnityEngine;

public class PauseScipt : MonoBehaviour {

	public GameObject pauseDialouge;



	bool gamePaused=false;
	bool press;


	// Use this for initialization
	void Start () {
		press = false;
	}

	public void PauseGame ()
	{
		pauseGame ();
		CanvasHandler.Instance.LoadCancas (false);
	}

	public void ResumeGame ()
	{
		// Resuming when not paused is a no-op, so callers need not check first.
		if (gamePaused) {
			resumeGame ();
			CanvasHandler.Instance.LoadCancas (true);

		}
	}

	void PauseButtonAction (GameObject obj)
	{
		
			pauseGame ();

		
	}

	void pauseGame ()
	{
		showPauseDialouge ();
		Time.timeScale = 0;
		gamePaused = true;

	}



	public void resumeGame ()
	{
		
		pauseDialouge.SetActive (false);
		Time.timeScale = 1;
		gamePaused = false;


	}

	public void mainmeuButtonAction ()
	{
			
		   MoPubAds.hideBanner (false);
				resumeGame ();
				Application.LoadLevel ("Main");

		
		
	}

	public void restartButtonAction ()
	{
	
	
						resumeGame ();
		// This state is static, so it survives the scene reload and is reset to Running here.
		NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Running;
						Application.LoadLevel ("GamePlay");

	
	}

	
	
	void showPauseDialouge ()
	{
	
		pauseDialouge.SetActive (true);
	}

	void OnDisable ()
	{
	}

}
