using UnityEngine;

/// <summary>
/// On each level root. While enabled, the completion of its last objective completes the level.
/// </summary>
public class Level : MonoBehaviour
{
	public static event System.Action<GameObject> levelCompletedEvent;

	void OnEnable ()
	{
		LevelObject.Objective_Complete += objectiveComplete;
	}

	void OnDisable ()
	{
		LevelObject.Objective_Complete -= objectiveComplete;
	}

	void objectiveComplete (GameObject objective)
	{
		if (objective.GetComponent<LevelObject> ().isLastObjective && levelCompletedEvent != null)
			levelCompletedEvent (gameObject);
	}
}
