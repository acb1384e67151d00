using UnityEngine;

public class PickPointObjective : LevelObject {
	
	public GameObject next;
	public string ObjectTag = "Default";
	
	void Start () {
	
		Debug.Log("PickPointObjective--> Start ()");
	}

	void Update () {
	
	}
	
	/// <summary>
	/// The next objective is enabled only when the tagged vehicle completes this one.
	/// </summary>
	void OnTriggerEnter(Collider collidedObject){
		
		if(collidedObject.tag==ObjectTag){
			
			if(next != null)
				next.SetActive(true);
	
			//make the box collider false
			gameObject.GetComponent<BoxCollider>().enabled = false;
			
			//make all the child of its first child false (its child 0 is a ice model) make all the ice model false
			GameObject iceObject = gameObject.transform.GetChild(0).gameObject;
			for(int i=0;i<iceObject.transform.childCount;i++){
				Debug.Log("child name:"+iceObject.name);
				iceObject.transform.GetChild(i).gameObject.SetActive(false);
			}
			
			
			// Completion fires before child 1 is destroyed, so listeners still see it this frame.
			ObjectiveCompleted();
			
			Destroy(transform.GetChild(1).gameObject);
			
		
			// A third child is optional and only hidden when present.
			if(gameObject.transform.childCount>2){
		
				gameObject.transform.GetChild(2).gameObject.SetActive(false);
			}
		
		}
		
		
	}
	
	
	
}
