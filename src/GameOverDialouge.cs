/*
 * Runs the end-of-level dialog. Start first hides the controls and every result panel, then shows
 * the completed or failed layout according to "levelState". Each run also flips "endAd" between
 * "cb" and "mo", and requests an interstitial unless ads were removed. The button handlers hooked
 * in OnEnable either advance "level" or load a scene. resetGameEvent and MainMenuEvent are static,
 * so any script can subscribe to them without a reference to the dialog.
 */
using UnityEngine;

public class GameOverDialouge : MonoBehaviour {
	
	public GameObject next;
	
	public GameObject restart;
	
	public GameObject mainMenu;
	
	public GameObject levelCompleteText;
	
	public GameObject levelFailText;
	
	public GameObject normalControls;
	
	public GameObject craneControls;
	
	public GameObject common2d;
	
	public GameObject gameOver;
	
	public static event System.Action resetGameEvent;
	public static event System.Action MainMenuEvent;
	public GameObject rateUsDilouge;
	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		AGameUtils.closeAnalytics ();
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) {
			AGameUtils.closeAnalytics ();
		}
		else{
			AGameUtils.initAnalytics ();
		}
	}
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt("level")==10)
		{
			next.SetActive(false);
		}
		else{
			next.SetActive(true);
		}

		// Flips "cb" to "mo" and "mo" to "cb". Any other stored value is left unchanged.
		if(PlayerPrefs.GetString("endAd")=="cb")
		{
		PlayerPrefs.SetString ("endAd", "mo");
		} 
		else if(PlayerPrefs.GetString("endAd")=="mo")
		{
			PlayerPrefs.SetString ("endAd", "cb");
		}

		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)!=1)
		{
			MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnGpEndId);
			MoPubAds.hideBanner(false);
		}
		 
		// Everything is hidden first so that only the levelState branches below decide what shows.
		// If levelState matches neither branch, all these panels stay hidden.
		normalControls.SetActive (false);
		craneControls.SetActive (false);
		gameOver.SetActive(false);
		rateUsDilouge.SetActive(false);
		
		levelCompleteText.SetActive(false);
		
		levelFailText.SetActive(false);
		
		if(PlayerPrefs.GetString("levelState")=="completed")
		{
			Debug.Log ("compleeeeeeeeeeeee");
			int lvlNum = PlayerPrefs.GetInt("level");

			int d = lvlNum + 1;
			if(lvlNum==10)
			{
				lvlNum=1;
				d=1;
				
			}
			Debug.Log ("incremented level:" + d + " Totoal Unlocked Levels:"+PlayerPrefs.GetInt ("UnlockedLevel") + " current Level:" + lvlNum);
			
			Debug.Log ("Setting Level number:"+d);
			PlayerPrefs.Save();
			
			levelCompleteText.SetActive(true);
			// The renderer is switched back on here because the failed branch turns it off.
			next.GetComponent<SpriteRenderer>().enabled = true;
		}
		// In the failed layout, next is hidden and restart is moved to next's world position, so
		// restart takes the slot that next leaves.
		if(PlayerPrefs.GetString("levelState")=="falied")
		{
			Debug.Log ("gameonver dlg failed");

			gameOver.SetActive(true);
			levelCompleteText.SetActive(false);
			restart.transform.localPosition = new Vector3(0,restart.transform.localPosition.y,restart.transform.localPosition.z);
			levelFailText.SetActive(true);
			next.SetActive(false);
			next.GetComponent<SpriteRenderer>().enabled = false;

			restart.transform.position = next.transform.position;

		}
	}
	void OnEnable()
	{
		// These subscriptions are added on every enable.
		next.GetComponent<DialogButton>().TouchDown_Click_Event += nextButtonAction;
		mainMenu.GetComponent<DialogButton>().TouchDown_Click_Event += mainmeuButtonAction;
		restart.GetComponent<DialogButton>().TouchDown_Click_Event += reloadAction;
	}
	// Update is called once per frame
	void Update () {
		
	}
	private void nextButtonAction(GameObject obj)
	{
		PlayerPrefs.SetInt("level",(PlayerPrefs.GetInt("level")+1));
		PlayerPrefs.Save();
		Application.LoadLevel("GamePlay");
	}
	private void reloadAction(GameObject obj)
	{
		Application.LoadLevel("GamePlay");
		
	}
	private void restartButtonAction(GameObject obj)
	{
		Application.LoadLevel("GamePlay");
		
	}
	private void mainmeuButtonAction(GameObject obj)
	{
		// Loads the "Main" scene.
		Application.LoadLevel("Main");
	}
	
	private void levelComplete(GameObject obj)
	{
	}
	void OnDisable()
	{
	}
	
	
}
