/*
 * Counts down a per-level time limit on the UI Text of this object and calls
 * LevelManager.levelFailed once it reaches zero. Start takes the limit from PlayerPrefs "level"
 * and also stores it as "Time".
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTime : MonoBehaviour
{

	private float levelTime;
	private float minutes;
	private float seconds;
	private float hours;
	private TextMesh textMesh;
	public LevelManager levelManager;
	private Text textss;

	// Use this for initialization
	void Start ()
	{
		textss = this.gameObject.GetComponent<Text>();
		setLevelTime ();
	}

	void Update ()
	{
		levelTime -= Time.deltaTime; 
		// The check repeats every frame, so levelFailed is called again on each frame until the
		// scene load takes effect.
		if (levelTime <= 0) {
			levelManager.levelFailed(null);
		} 
		calculateTimeValeus();
		string timestr = string.Empty;
		// A part shows only when it is 1 or more. For example, 150 s gives minutes 2.5 and
		// seconds 30, shown as "2:30"; 60 s shows "1:0".
		if(hours>1)
		{
			timestr +=(int)hours+":";
		}
		if(minutes>=1)
		{
			timestr +=(int)minutes+":";
		}
		timestr+=(int)seconds;
		textss.text = timestr;
	}

	void calculateTimeValeus(){
		// minutes and hours are whole-duration totals, not remainders; only seconds is a
		// remainder. For 90 s, minutes is 1.5, hours 0.025 and seconds 30, shown as "1:30".
		minutes = levelTime / 60;
		hours = minutes / 60;
		seconds = levelTime % 60;
	}

	void setLevelTime(){
		int selectedLevel = PlayerPrefs.GetInt("level");
		// A level outside 0 to 10 leaves levelTime at 0, so the first Update fails the level.
		switch (selectedLevel) {
		case 0: levelTime = 200f;
				break;
		case 1: levelTime = 120f;
				break;
		case 2: levelTime = 150f;
				break;
		case 3: levelTime = 200f;
				break;
		case 4: levelTime = 250f;
				break;
		case 5: levelTime = 250f;
				break;
		case 6: levelTime = 250f;
				break;
		case 7: levelTime = 300f;
				break;
		case 8: levelTime = 350f;
				break;
		case 9: levelTime = 400f;
				break;
		case 10: levelTime = 500f;
				break;
		
		}
		// Stored truncated to whole seconds.
		PlayerPrefs.SetInt("Time",(int)levelTime);
	}
}
