/*
 * Shows the end-of-level screen based on what PlayerPrefs hold, and sends its buttons to scene
 * loads. Start reads "levelState". On "completed" it may raise "UnlockedLevel", shows CompleteText
 * and counts completed games, swapping GameOver for rateUs once the count reaches 3. On "falied"
 * it shows overText and hides next. OnEnable hooks the three DialogButton events. Pausing or
 * quitting closes analytics, and resuming starts them again.
 */
using UnityEngine;

public class FinalSceneScript : MonoBehaviour {
	
	public GameObject CompleteText;
	public GameObject overText;
	public GameObject next;
	public GameObject restart;
	public GameObject mainMenu;
	public GameObject rateUs;
	public GameObject GameOver;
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
	void OnEnable()
	{
		next.GetComponent<DialogButton>().TouchDown_Click_Event += nextButtonAction;
		mainMenu.GetComponent<DialogButton>().TouchDown_Click_Event += mainmeuButtonAction;
		restart.GetComponent<DialogButton>().TouchDown_Click_Event += reloadAction;
	}
	// Use this for initialization
	void Start () {
			// Only finishing the highest unlocked level unlocks a new one. With level 4 and
			// UnlockedLevel 4, UnlockedLevel becomes 5. Replaying level 2 leaves it at 4. Level 10
			// wraps both numbers to 1.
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
					
					if( lvlNum == PlayerPrefs.GetInt ("UnlockedLevel"))
					{
					PlayerPrefs.SetInt("UnlockedLevel",d);
					}
					PlayerPrefs.Save();
				}

		Debug.Log (PlayerPrefs.GetString("levelState")+"pppppppppppppppppppppp");
		// hide next button if its last level
		if(PlayerPrefs.GetInt("level")==10)
		{
			next.SetActive(false);
		}
		else{
			next.SetActive(true);
		}

		// Ads are requested only on Android or iPhone players, and only when the remove-ads
		// preference is not 1.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)!=1)
			{
				MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnGpEndId);
				MoPubAds.hideBanner(false);
			}
		}
		// on levelcomplete show this
		if(PlayerPrefs.GetString("levelState")=="completed")
		{
			CompleteText.SetActive(true);
			// The count is persisted as "gameCount". Starting from 2 it becomes 3, which shows
			// rateUs and resets the count to 1. After that, rateUs appears on every second
			// completion.
			GameConstants.gamePlayCount=PlayerPrefs.GetInt("gameCount",GameConstants.gamePlayCount);
			GameConstants.gamePlayCount = GameConstants.gamePlayCount+1;
			PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);
			PlayerPrefs.Save();
			if(GameConstants.gamePlayCount==3)
			{
				GameOver.SetActive(false);
				rateUs.SetActive(true);
				GameConstants.gamePlayCount=1;
				PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);
				PlayerPrefs.Save();
				Debug.Log("Insid");

			}
		}
		
		// on level failed show this 
		else if(PlayerPrefs.GetString("levelState")=="falied")
		{
			overText.SetActive(true);
			next.SetActive(false);
		}
		Debug.Log (GameConstants.gamePlayCount+"Consssssssssssss");
	}
	private void nextButtonAction(GameObject obj)
	{
		// Advances to the next level by one and reloads gameplay. Start hides this button on level
		// 10.
		PlayerPrefs.SetInt("level",(PlayerPrefs.GetInt("level")+1));
		PlayerPrefs.Save();
		Application.LoadLevel("GamePlay");
	}
	private void mainmeuButtonAction(GameObject obj)
	{
		Application.LoadLevel("Level Selection");
	}
	private void reloadAction(GameObject obj)
	{
		Application.LoadLevel("GamePlay");
	}

	
	// Update is called once per frame
	void Update () {
	
	}

}
