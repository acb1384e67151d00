/*
 * Removes its own GameObject seven seconds after Start runs.
 */
using UnityEngine;


public class destroy : MonoBehaviour {

	public void Main () {
	
	}

	public void Start () {
        Destroy(gameObject, 7f);
    }

	public void Update ()
    {
	
	}
}
