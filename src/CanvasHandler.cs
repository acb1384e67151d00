/*
 * Runs the in-game HUD and the switch between driving and an on-foot chase. Each frame, Update
 * scales the speed and health bars. When health falls below 20 it hides the truck and shows the
 * policeman and prisoner, sets the game state to Paused and starts StartGame, which sets it back
 * to InProgress five seconds later. When the gangster state becomes Chased, a bound-prisoner model
 * replaces the prisoner and HidePrisoner returns to drive mode after two seconds. LoadDialog
 * freezes Time.timeScale, shows the result or pause panels and stores level progress in
 * PlayerPrefs, and NextButtonHandler restores the time scale before reloading the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class CanvasHandler:MonoBehaviour
{
	public GameObject mainCanvas;
	public GameObject levelCompleteDialog;
	public GameObject levelFailedDialog;
	public GameObject levelPauseDialog;
	public GameObject prisonerEscapedDialog;
	public GameObject prisonerCapturedDialog;
	public GameObject controllsDialog;

	public GameObject truckCamera;
	public GameObject steeringControlls;
	public GameObject accelBreakControll;

	public GameObject speedoMeter;

	public GameObject playerHealthBar;
	public GameObject playerReletiveControll;

	public GameObject prcJoystick;

	public GameObject player;
	public GameObject gangster;
	public GameObject prisoner;
	public GameObject bowdPrisonerPF;
	GameObject bowdPrisoner;
	public GameObject policeMan;
	public GameObject speedBar;

	public Transform prisonerSource;


	public Text speedIndicator;

	bool prisonerEscaped;
	bool prisonerCaptured;

	/// <summary>
	/// Decides what LoadCancas toggles: it is cleared when the prisoner escapes and set again only
	/// by DriveMode.
	/// </summary>
	bool isDriveMode=true;
	bool isDashbordCamera;

	bool isGameStopped;

	bool controllsToggle;


	/// <summary>
	/// Used directly as the x scale of the health bar, and any value from 0 up to just below 20
	/// starts the escape sequence in Update.
	/// </summary>
	public float playerHealthVal=5.0f;

	public Camera dashbordCamera;

	bool insideRateUs;
	private CanvasHandler() { }  // Singleton

	public float speedVal;

	// Property for Singleton 
	public static CanvasHandler Instance
	{
		get {
			// Searches the scene once and caches the result; if no CanvasHandler exists it returns
			// null and searches again on the next access.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(CanvasHandler)) as CanvasHandler;
				return instance;
			}
			return instance;
		}
	}

	private static CanvasHandler instance;

	public void LoadCancas(bool loadStatus)
	{
		// Outside drive mode only the pause button and joystick follow loadStatus, because
		// PolicemanMode and DriveMode handle the driving controls.
		if(!isDriveMode)
		{
			mainCanvas.transform.FindChild("Pause_Btn").gameObject.SetActive(loadStatus);
			prcJoystick.SetActive(loadStatus);
			return;
		}
		// The truck body is shown whatever loadStatus is, even if SwitchCamera had hidden it.
		player.transform.FindChild("Body").gameObject.SetActive((true));


		mainCanvas.transform.FindChild("Pause_Btn").gameObject.SetActive(loadStatus);
		mainCanvas.transform.FindChild("CameraSwitch").gameObject.SetActive(loadStatus);
		mainCanvas.transform.FindChild("Controlls").gameObject.SetActive(loadStatus);
		mainCanvas.transform.FindChild("Steering").gameObject.SetActive(loadStatus);
		mainCanvas.transform.FindChild("AccelBreak").gameObject.SetActive(loadStatus);
	}
	void Start()
	{
		mainCanvas.transform.FindChild("RateUsDialog").gameObject.SetActive(false);
	}
	private string dialogStr;
	void Update()
	{
		
		// speedVal is used as a raw x scale, so 0.5 draws the bar at half its authored width.
		speedBar.transform.localScale=new Vector3(speedVal,1,1);

		if (playerHealthVal >= 0) {
			playerHealthBar.transform.localScale = new Vector3 (playerHealthVal, 1, 1);
			// prisonerEscaped is never reset in this class, so the escape sequence runs at most
			// once per scene load.
			if (playerHealthVal < 20 && !prisonerEscaped) {
				GameManager.gameStatesEnum = GameManager.GameStates.Paused;
				prisonerEscapedDialog.SetActive (true);
				prisonerEscaped = true;
				isDriveMode = false;
				// PolicemanMode runs after isDriveMode is cleared, so the following
				// LoadCancas(false) only hides the pause button and joystick.
				PolicemanMode ();
				LoadCancas (false);
				StartCoroutine ("StartGame");
			}
		}

		if (NavMashAgentScript.gangsterStatesEnum == NavMashAgentScript.GangsterStates.Chased) {
			// The state is moved to Captured at once so that this block runs only once per chase.
			NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Captured;
			bowdPrisoner = Instantiate (bowdPrisonerPF, prisoner.transform.position, prisoner.transform.rotation) as GameObject;
			// The bound model is placed at a fixed world height of 98.85 and turned to face +X.
			bowdPrisoner.transform.position = new Vector3(prisoner.transform.position.x,98.85f,prisoner.transform.position.z);
			bowdPrisoner.transform.rotation = Quaternion.LookRotation(Vector3.right);
			prisoner.SetActive(false);
			// Runs after two seconds of scaled time, so it is held back while Time.timeScale is 0.
			Invoke("HidePrisoner",2);
		}
		
	}

	IEnumerator StartGame()
	{
		// WaitForSeconds counts scaled time, so this does not finish while a dialog has set
		// timeScale to 0.
		yield return new WaitForSeconds (5.0f);
		GameManager.gameStatesEnum = GameManager.GameStates.InProgress;
		// If HidePrisoner has not yet run, isDriveMode is still false, so this brings back only
		// the pause button and joystick.
		LoadCancas (true);
	}

	void HidePrisoner()
	{
		// Relies on Update having spawned bowdPrisoner first.
		bowdPrisoner.SetActive (false);
		NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Running;
		DriveMode ();
	}

	void PolicemanMode()
	{
		mainCanvas.transform.FindChild("CameraSwitch").gameObject.SetActive(false);
		mainCanvas.transform.FindChild("Controlls").gameObject.SetActive(false);
		steeringControlls.SetActive(false);
		accelBreakControll.SetActive(false);

		truckCamera.SetActive(false);

		playerReletiveControll.SetActive(true);

		// The policeman takes the truck's x and z but keeps his own height, then faces the
		// prisoner once it is placed at prisonerSource.
		policeMan.transform.position = new Vector3(player.transform.position.x,policeMan.transform.position.y,player.transform.position.z);
		player.SetActive(false);
		gangster.SetActive(false);
		prisoner.transform.position = new Vector3(prisonerSource.position.x,prisoner.transform.position.y,prisonerSource.position.z);
		policeMan.transform.LookAt(prisoner.transform.position);
		prisoner.SetActive(true);
	}

	void DriveMode()
	{
		// Reverses PolicemanMode for the player, prisoner and controls, but leaves gangster and
		// policeMan as they are.
		isDriveMode = true;
		mainCanvas.transform.FindChild("CameraSwitch").gameObject.SetActive(true);
		mainCanvas.transform.FindChild("Controlls").gameObject.SetActive(true);
		steeringControlls.SetActive(true);
		accelBreakControll.SetActive(true);
		truckCamera.SetActive(true);
		
		playerReletiveControll.SetActive(false);
		player.SetActive(true);
		prisoner.SetActive(false);
	}

    public void LoadDialog(string dialog)
    { 	
    	
		MoPubAds.hideBanner (false);
		
    	dialogStr = dialog;
    	// Freezes scaled time; HideDialog does not undo this, while NextButtonHandler sets it back
    	// to 1.
    	Time.timeScale = 0.0f;
		switch(dialogStr)
		{
			case "Success":
				MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnSelectionId);
				GameManager.levelCleared = true;
				if(PlayerPrefs.GetInt("level")==10)
				{
					// When the stored level is 10, the Next button is hidden.
					levelCompleteDialog.transform.FindChild("Next").gameObject.SetActive(false);
				}
				levelCompleteDialog.SetActive(true);
				ShowRateUsDialog();

				int levelId = PlayerPrefs.GetInt("UnlockedLevel");
				// Progress is unlocked only when this level is the furthest one reached: with
				// UnlockedLevel 3 and level 3 it becomes 4, while replaying level 2 leaves it at
				// 4.
				if(levelId <= PlayerPrefs.GetInt("level"))
				{
					AGameUtils.LogFlurryEvent("Level "+levelId+"ended");
					levelId++;
					PlayerPrefs.SetInt("UnlockedLevel",levelId);
					PlayerPrefs.Save();
				}
			break;

			case "Fail":
				levelFailedDialog.SetActive(true);
			break;

			case "Pause":
				levelPauseDialog.SetActive(true);
			break;
		}
    }
    
    public void HideDialog(string dialog)
    {
		MoPubAds.hideBanner (true);
		
		// Switches on the stored dialogStr, so the dialog argument has no effect.
		switch(dialogStr)
		{
			case "Success":
				levelCompleteDialog.SetActive(false);
			break;
			
			case "Fail":
				levelFailedDialog.SetActive(false);
			break;

			case "Pause":
				levelPauseDialog.SetActive(false);
			break;
		}
    }
    
    public void NextButtonHandler()
    {
    	// Time.timeScale carries over between scene loads, so without this the reloaded GamePlay
    	// scene would start frozen.
    	Time.timeScale = 1.0f;
    	HideDialog(dialogStr);
    	int level = PlayerPrefs.GetInt("level");
    	level++;
    	PlayerPrefs.SetInt("level",level);
		PlayerPrefs.Save();
		AGameUtils.LogFlurryEvent("Level "+level+"started");
		if(PlayerPrefs.GetInt("level")==10)
		{
			levelCompleteDialog.transform.FindChild("Next").gameObject.SetActive(false);
		}

		// The static gangster state survives the scene reload, so it is reset here.
		NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Running;

		Application.LoadLevel("GamePlay");
    }

    public void SwitchCamera()
    {
		isDashbordCamera = !isDashbordCamera;
		dashbordCamera.gameObject.SetActive(isDashbordCamera);
		// The truck body is hidden while the dashboard camera is active.
		player.transform.FindChild("Body").gameObject.SetActive((!isDashbordCamera));
    }

	public void SwitchControlls(Button button)
	{
		switch(button.name)
		{
			case "Controlls":
				// Opening the picker hides all three steering variants until one is chosen, and
				// each choice flips controllsToggle back to false.
				controllsToggle =!controllsToggle;
				controllsDialog.SetActive(controllsToggle);
				if(controllsToggle)
				{
					steeringControlls.transform.FindChild("Circular").gameObject.SetActive(false);
					steeringControlls.transform.FindChild("Accelrometer").gameObject.SetActive(false);
					steeringControlls.transform.FindChild("LeftRight").gameObject.SetActive(false);
				}
				break;
			case "Steering":
				AGameUtils.LogFlurryEvent("Steering controll selected");
				steeringControlls.transform.FindChild("Circular").gameObject.SetActive(true);
				steeringControlls.transform.FindChild("Accelrometer").gameObject.SetActive(false);
				steeringControlls.transform.FindChild("LeftRight").gameObject.SetActive(false);
				controllsDialog.SetActive(false);
				controllsToggle =!controllsToggle;
			break;
			case "Tap":
				AGameUtils.LogFlurryEvent("Tap controll selected");
				steeringControlls.transform.FindChild("LeftRight").gameObject.SetActive(true);
				steeringControlls.transform.FindChild("Circular").gameObject.SetActive(false);
				steeringControlls.transform.FindChild("Accelrometer").gameObject.SetActive(false);
				controllsDialog.SetActive(false);
				controllsToggle =!controllsToggle;
			break;
			case "Accelrometer":
				AGameUtils.LogFlurryEvent("Accelrometer controll selected");
				steeringControlls.transform.FindChild("Accelrometer").gameObject.SetActive(true);
				steeringControlls.transform.FindChild("Circular").gameObject.SetActive(false);
				steeringControlls.transform.FindChild("LeftRight").gameObject.SetActive(false);
				controllsDialog.SetActive(false);
				controllsToggle =!controllsToggle;
			break;
		}
	}
	
	void ChangeControlls(string controllName)
	{
	}
	
	void ShowRateUsDialog()
	{
		print ("GameManager.rateUsCount : "+GameManager.rateUsCount);
		// Starting from 0, three level completions raise the count to 3 and the fourth resets it
		// and shows the dialog in place of the level-complete panel, unless RateUs is already
		// stored as set.
		if (GameManager.rateUsCount == 3) {
			GameManager.rateUsCount = 0;
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				insideRateUs = true;
				levelCompleteDialog.SetActive (false);
				mainCanvas.transform.FindChild ("RateUsDialog").gameObject.SetActive (true);
			}
		} else {
			GameManager.rateUsCount ++; 
		}
	}
	
	public void RateUs(Button button)
	{
		switch(button.name)
		{
		case "RateUs":
			// Rating is recorded only when the dialog was opened by ShowRateUsDialog; every button
			// then brings the level-complete panel back.
			if(insideRateUs)
			{
				insideRateUs = false;
				PlayerPrefs.SetInt ("RateUs", 1);
				PlayerPrefs.Save();
			}
			mainCanvas.transform.FindChild ("RateUsDialog").gameObject.SetActive (false);
			levelCompleteDialog.SetActive (true);
			AGameUtils.rateUsLink ();
			break;
		case "FeedBack":
			mainCanvas.transform.FindChild ("RateUsDialog").gameObject.SetActive (false);
			levelCompleteDialog.SetActive (true);
			AGameUtils.SendFeedbackMail ();
			break;
		case "Cross":
			mainCanvas.transform.FindChild ("RateUsDialog").gameObject.SetActive (false);
			levelCompleteDialog.SetActive (true);
			break;
		}
	}
}
