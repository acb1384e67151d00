/*
 * Builds the level list from this object's children at Start, hides them all and shows the one
 * picked by PlayerPrefs "level". While enabled it listens to Level.levelCompletedEvent. A
 * completed level hides the timer, stores "levelState" and loads GameOver after a one-second
 * coroutine wait. A failed level loads GameOver at once. On iPhone and Android, pausing or
 * quitting closes analytics and resuming starts it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches on the one child level chosen in PlayerPrefs "level". On completion it sends the player
/// to the "GameOver" scene.
/// </summary>
public class LevelManager : MonoBehaviour {
	
	public GameObject[] levels;
	public GameObject gameOverDialouge;
	private GameObject currentLevel;
	public GameObject timer_;
	
	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			AGameUtils.closeAnalytics();
		}
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (pauseStatus) {
				AGameUtils.closeAnalytics();
			} else {
				AGameUtils.initAnalytics();
			}
		}
	}
	void Start () {
		
		
	
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			MoPubAds.hideBanner (true);
		}
		
		Debug.Log("start called");
		// The inspector-assigned levels array is replaced here, so the order of children under
		// this transform decides which object a level number maps to. Every child starts inactive,
		// so only the chosen one is shown.
		levels = new GameObject[this.transform.childCount];	
		for(int i=0;i< this.transform.childCount;i++){
			levels[i]= this.transform.GetChild(i).gameObject;
			levels[i].SetActive(false);
		}
		ActivateCurrentLevel();
		
	}
	
	void OnEnable(){
		Debug.Log("enabled called");
		// Added in OnEnable and removed in OnDisable so the handler is registered once per enable;
		// an unbalanced pair would make levelComplete run more than once per event.
		Level.levelCompletedEvent += levelComplete;
	}
	
	/***
	 * Activate the currently selected level from the list.
	 * */
	void ActivateCurrentLevel(){
		int selectedLevel = PlayerPrefs.GetInt("level");
		Debug.Log("activating level number:"+selectedLevel);
		// "level" is 1-based, so a stored 1 picks child 0. A missing key reads 0, gives index -1
		// and throws.
		currentLevel = levels[selectedLevel-1];
		currentLevel.SetActive(true);
	}
	
	void setArrow(){
	}
	
		
	// Update is called once per frame
	void Update () {
		
	}

	private void objectiveTriggerCallBack(GameObject obj){
		Debug.Log("LevelManager --> objectiveTriggerCallBack() - objective Name " + obj.name);   
	}
	
	private void ObjectiveCompletedCallBack(GameObject obj){
		Debug.Log("LevelManager --> ObjectiveCompletedCallBack() - objective Name " + obj.name);   
	}
	
	public void levelComplete(GameObject obj){				
		timer_.SetActive (false);
		PlayerPrefs.SetString ("levelState", "completed");
		Debug.Log("LevelManager--> levelComplete");			
		// The one-second wait leaves time for animations before the scene change; a coroutine
		// stops if this object is deactivated, in which case the load would not happen.
		StartCoroutine (DelayForAnimations ());
	}
	
	IEnumerator DelayForAnimations(){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("GameOver");
	}
	
	/// <summary>
	/// LevelTime calls this with null when its countdown reaches zero, so obj is not read here.
	/// </summary>
	public void levelFailed(GameObject obj){
		Application.LoadLevel("GameOver");
		PlayerPrefs.SetString ("levelState", "falied");
		PlayerPrefs.Save();
	}
	
	
	void OnDisable(){
		Level.levelCompletedEvent -= levelComplete;
	}
	public GameObject getCurrentLevel(){
		return currentLevel;
	}
	
	
}
