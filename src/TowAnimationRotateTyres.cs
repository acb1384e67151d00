using UnityEngine;
using System.Collections;

public class TowAnimationRotateTyres : MonoBehaviour
{
	bool tyre_rotation;
	
	// Use this for initialization
	void Start ()
	{
		tyre_rotation = true;
		StartCoroutine(Delay());
	}
	
	/// <summary>
	/// Spins the tyre 5 degrees per frame for 5.5 seconds after Start, then stops for good.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(5.5f);
		tyre_rotation = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (tyre_rotation == true) {
			gameObject.transform.Rotate(0, 0, -5);
		}
	}
}
