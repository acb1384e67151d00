using UnityEngine;
/// <summary>
/// Holds references to an Arrow and a LevelManager; it runs no logic of its own.
/// </summary>
public class SetArrowTarget : MonoBehaviour {
    public Arrow arrowScipt;
    public LevelManager levelManager;

    // Use this for initialization
    void Start () {
  }
	// Update is called once per frame
	void Update () {
	
	}
}
