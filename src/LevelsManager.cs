/*
 * Hides every level object and then shows only the one for the saved 1-based "level" value, so
 * level 1 is element 0.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour {
 
 
	public GameObject[] LevelNo;
	
	// Use this for initialization
	void Start () {
        MoPubAds.hideBanner(true);
		for(int i=0; i < LevelNo.Length; i++){
			
			LevelNo[i].SetActive(false);
			
		}
		
	   ActivateCurrentLevel();
	}	


	void ActivateCurrentLevel(){
		int level = PlayerPrefs.GetInt("level");
		LevelNo[level-1].SetActive(true);
	}

}
