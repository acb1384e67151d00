using UnityEngine;


/// <summary>
/// Carries no behaviour; its constructor and Unity callbacks are empty.
/// </summary>
public class LevelScrollHandler : MonoBehaviour
{
	
	
	
	public LevelScrollHandler ()
	{
		
		
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
