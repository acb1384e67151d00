/*
 * Runs one level: it reads the saved level number, places the player truck at that level's start
 * transform and steps through the level's sub-objectives one at a time. Start must fill the level
 * table before loadNextLevel indexes into it. Each ObjectiveCleared event from PickDropController
 * either moves on to the next sub-objective or, after the last one, shows the success dialog and
 * updates a saved play counter. Level and sub-objective numbers are 1-based and become array
 * indices by subtracting 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class GameManager : MonoBehaviour {

	public GameObject playerTruck;
	/// <summary>
	/// Static, so every GameManager shares it; StartGame sets it to Start.
	/// </summary>
	public static GameStates gameStatesEnum;

	[System.Serializable] 
	public class LevelsData
	{
		public int levelId;
		public Transform playerPosition;
		[SerializeField]
		public ObjectiveData objectiveData;

		
		
	}
	[System.Serializable]
	public class ObjectiveData
	{

		public int objectiveId;
		public string objectiveText;
		public bool objectiveStatus;
		public Transform[] subObjectives;
		
		
	}
	public enum GameStates{
		Start,
		InProgress,
		Paused,
		Stopped,
		Completed
	};
	/// <summary>
	/// Current level's entry, set in InitiliseTruck and read by LoadObjective and
	/// HandleObjectiveCleared.
	/// </summary>
	private LevelsData lvlObj;
	private ObjectiveData objectiveObj;
	/// <summary>
	/// Inspector-assigned entries that loadLevelsData copies in order into levelsDataArray.
	/// </summary>
	[SerializeField]
	private LevelsData level1Data,level2Data,level3Data,level4Data,level5Data,level6Data,level7Data,level8Data,level9Data,level10Data;

	private LevelsData[] levelsDataArray;
	public Text levelObjectiveText;
	private int levelId;
	/// <summary>
	/// 1-based position in the current level's subObjectives array.
	/// </summary>
	private int currentObjectiveId;
	public static bool levelCleared;
	public static int rateUsCount =1;

	// Use this for initialization
	void Start () {
        MoPubAds.hideBanner(true);
		// Must be 1 to 10, because InitiliseTruck reads levelsDataArray[levelId-1].
		levelId = PlayerPrefs.GetInt ("level");
		playerTruck.SetActive (true);
		currentObjectiveId = 1;
		loadLevelsData ();
		loadNextLevel ();
	}
	void OnEnable()
	{
		//add handler
		PickDropController.ObjectiveCleared+= HandleObjectiveCleared;
	}
	void HandleObjectiveCleared()
	{
		ObjectiveData currentObjective  = lvlObj.objectiveData;
		// With 3 sub-objectives, clears at ids 1 and 2 advance; the clear at id 3 finishes the
		// level.
		if (currentObjectiveId == currentObjective.subObjectives.Length) {
			//level finished, show success dialog
			CanvasHandler.Instance.LoadDialog("Success");
			// The saved value wins; the static value is used only when no "gameCount" key exists
			// yet.
			GameConstants.gamePlayCount = PlayerPrefs.GetInt("gameCount",GameConstants.gamePlayCount);
			GameConstants.gamePlayCount +=1;
			PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);
			PlayerPrefs.Save();
			// A stored 4 becomes 5 here and is saved back as 1, so the count cycles 1 to 4.
			if(GameConstants.gamePlayCount==5)
			{
				GameConstants.gamePlayCount=1;
				PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);
				PlayerPrefs.Save();
				Debug.Log ("Insid");
				

			}
			
		} else {
			//disable current sub exact objective and move to next exact objective point
			currentObjective.subObjectives [currentObjectiveId-1].gameObject.SetActive (false);
			currentObjectiveId +=1;
			LoadObjective();
			CanvasHandler.Instance.LoadCancas(true);
		}

	}
	void OnDisable()
	{
		PickDropController.ObjectiveCleared-= HandleObjectiveCleared;
	}
	void loadLevelsData()
	{
		// Level n is stored at index n-1.
		levelsDataArray = new LevelsData[10];
		levelsDataArray [0] = level1Data;
		levelsDataArray [1] = level2Data;
		levelsDataArray [2] = level3Data;
		levelsDataArray [3] = level4Data;
		levelsDataArray [4] = level5Data;
		levelsDataArray [5] = level6Data;
		levelsDataArray [6] = level7Data;
		levelsDataArray [7] = level8Data;
		levelsDataArray [8] = level9Data;
		levelsDataArray [9] = level10Data;

	
	}

	void LoadObjectiveData()
	{
	}
	void InitiliseTruck()
	{
		lvlObj  = levelsDataArray [levelId-1];
		Transform truckInitialPos = lvlObj.playerPosition;
		playerTruck.transform.position = truckInitialPos.position;
		playerTruck.transform.rotation = truckInitialPos.rotation;


	
	
		LoadObjective ();
	}
	void LoadObjective()
	{
		objectiveObj = lvlObj.objectiveData;
		levelObjectiveText.text = objectiveObj.objectiveText;
		// Activates only the current sub-objective's object.
		objectiveObj.subObjectives [currentObjectiveId - 1].gameObject.SetActive (true);
		levelCleared = false;
		StartCoroutine("StartGame");
	}

	IEnumerator StartGame()
	{
		yield return new WaitForSeconds(5);
		gameStatesEnum = GameStates.Start;
		CanvasHandler.Instance.LoadCancas(true);
	}
	// Update is called once per frame
	void Update () {
	}
	public void loadNextLevel()
	{
		InitiliseTruck ();
		// Runs after the truck is placed, so levelId now holds the number after the loaded level.
		levelId  +=1;
	}
}
