using UnityEngine;

/// <summary>
/// Holds a level id and status. levelStatus has no setter here and keeps false.
/// </summary>
public class LevelsController : MonoBehaviour {

	
	private  int levelId;
	private bool levelStatus;
	public int a;

	// Use this for initialization
	void Start () {
	
		Debug.Log ("This is Levels Controller Start");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public int getLevelId()
	{
		return levelId;
	}
	public void setLevelId(int lId)
	{
		levelId = lId;
	}
	public bool getLevelStatus()
	{
		return levelStatus;
	}

}
