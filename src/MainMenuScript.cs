/*
 * Connects the main-menu DialogButton touch events to their actions in Awake, and in OnEnable
 * listens for successful purchases and restores from storeScript. A success stores remove-ads as
 * 1, hides the banner and hides the remove-ads button. Start reads the same flag: it hides that
 * button and, on iPhone and Android, starts analytics, creates the banner and requests an
 * interstitial only when ads are not removed. Escape shows the exit dialog, and the play button
 * loads the level selection scene.
 */
using System;
using UnityEngine;

public class MainMenuScript : MonoBehaviour 
{
	public StoreScript storeScript;
	public DialogButton playButton;
	public DialogButton feedback;
	public DialogButton moreApps;
	public DialogButton removeAds;
	public DialogButton restore;
	public GameObject exitDialougel;
	public  AudioClip ClickSound;
	public  Camera MainCam;

	void OnApplicationQuit() {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
			AGameUtils.closeAnalytics ();
		}
	}
	
	void OnApplicationPause (bool pauseStatus){
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (pauseStatus) {
				AGameUtils.closeAnalytics ();
			} else {
				AGameUtils.initAnalytics ();
			}
		}
	}
	// Use this for initialization
	void  Awake ()
	{
		// Awake runs once per instance before Start, so the handlers are attached before the first
		// frame can deliver a touch.
		registerEvents ();
	}
	
	void  Start ()
	{
		PlayerPrefs.SetString("endAd", "cb"); 	   
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag)==1) {
			removeAds.gameObject.SetActive(false);		
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) != 1) {
				AGameUtils.initAnalytics ();
				MoPubAds.createBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
				MoPubAds.requestInterstitalAd (MoPubAds._interstitialOnStartId);
			}
		}
	}
	
	void OnEnable ()
	{
		
		
		// The listener ignores sku_Id, so every successful purchase or restore event is handled as
		// removing ads.
		storeScript.OnSuccessfullPurchase_Event += StoreSuccessfullEventListener;
		storeScript.OnSuccessfullRestore_Event += StoreSuccessfullEventListener;
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey(KeyCode.Escape)) {
			exitDialougel.SetActive(true);
		}
		
	}

	//Play Button OnClick Action
	void playButtonAction(GameObject gameObject) {
		MainCam.audio.PlayOneShot (ClickSound);
		Application.LoadLevel("Level Selection");
	}

	//Feedback Button OnClick Action
	void feedbackButtonAction(GameObject gameObject) {
		AGameUtils.SendFeedbackMail();
	}

	//More Apps Button OnClick Action
	void moreappsButtonAction(GameObject gameObject) {
		AGameUtils.moreAppsLink();

	}
	
	//Remove Ads Button OnClick Action
	void removeadsButtonAction(GameObject gameObject) {

		// A missing key also reads 0, so a purchase can start on the first run; a stored 1 blocks
		// repeat purchases.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0){
			Debug.Log("Remove Ads called");
			storeScript.PurchaseProduct(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
		}

	}
	
	//Restore Button OnClick Action
	void restoreButtonAction(GameObject gameObject) {
		storeScript.RestoreProducts();
		
	}

	void OnDisable(){
	}

	
	void registerEvents ()
	{
		Debug.Log ("registerEvents");
		playButton.TouchDown_Click_Event += playButtonAction;	
		feedback.TouchDown_Click_Event += feedbackButtonAction;			
		moreApps.TouchDown_Click_Event += moreappsButtonAction;				
		removeAds.TouchDown_Click_Event += removeadsButtonAction;				
		restore.TouchDown_Click_Event += restoreButtonAction;				
	}

	void removeEvents (){
			Debug.Log ("removeEvents");
		playButton.TouchDown_Click_Event -= playButtonAction;	
		feedback.TouchDown_Click_Event -= feedbackButtonAction;			
		moreApps.TouchDown_Click_Event -= moreappsButtonAction;				
		removeAds.TouchDown_Click_Event -= removeadsButtonAction;				
		restore.TouchDown_Click_Event -= restoreButtonAction;	
		}
	
	public void restore_OnClickListener (GameObject sender)
	{
	}
	
	public void StoreSuccessfullEventListener (string sku_Id)
	{
		Debug.Log ("StoreSuccessfullEventListener" +PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
		// The flag is saved right away so it persists even if the app is closed before PlayerPrefs
		// would otherwise be written to disk.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 1);
		PlayerPrefs.Save ();
		MoPubAds.hideBanner (true);
		removeAds.gameObject.SetActive(false);
	}
}
