using UnityEngine;

/// <summary>
/// Base of the objectives. ObjectiveCompleted tells every listener, with this objective's object.
/// </summary>
public class LevelObject : MonoBehaviour
{
	public string ObjectiveText;
	public bool isLastObjective;

	public static event System.Action<GameObject> Objective_Complete;

	public void ObjectiveCompleted ()
	{
		Debug.Log ("LevelObject--> ObjectiveCompleted: " + gameObject.name);
		if (Objective_Complete != null)
			Objective_Complete (gameObject);
	}
}
