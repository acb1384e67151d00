/*
 * Each frame, a left click whose main-camera ray hits this button's collider swaps in the pressed
 * sprite, and any left-button release restores the normal sprite.
 */
using UnityEngine;

public class BtnScript : MonoBehaviour {

	public Sprite normalBtnSprite;
	public Sprite pressBtnSprite;

	RaycastHit hit;
	Ray myRay;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	



		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(myRay, out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{   
				if(hit.collider.gameObject==transform.gameObject)
				{
					transform.GetComponent<SpriteRenderer>().sprite = pressBtnSprite;
				}
			}
		}

		// Restoring on any release, wherever the pointer is, means dragging off the button still
		// resets it.
		if (Input.GetMouseButtonUp(0)) 
		{
			transform.GetComponent<SpriteRenderer>().sprite=normalBtnSprite;
		}



	
	}
}
