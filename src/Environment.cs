using UnityEngine;

/// <summary>
/// Holds one environment object per level and shows only the saved level's, as LevelsManager does
/// with its levels.
/// </summary>
public class Environment : MonoBehaviour
{
	public GameObject[] levelEnvironments;

	public void SetEnvoinmentAccordingToLevel ()
	{
		// "level" is 1-based.
		int level = PlayerPrefs.GetInt ("level");
		for (int i = 0; i < levelEnvironments.Length; i++) {
			levelEnvironments [i].SetActive (i == level - 1);
		}
	}
}
