using UnityEngine;

public class RemoveIceObjective : LevelObject {
	
	/// <summary>
	/// Counts down once per tagged block destroyed; a value of 0 completes on the first trigger
	/// entry of any collider.
	/// </summary>
	public int NumberOFBlockToRemove;
	public GameObject next=null;
	public string blockTagToRemove = "block";
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnTriggerEnter(Collider collidedObject){
		
		Debug.Log("RemoveIceObjective OnTriggerEnter() Called");
		
		if(NumberOFBlockToRemove>0 && collidedObject.tag==blockTagToRemove){
			NumberOFBlockToRemove--;
			Destroy(collidedObject.gameObject);
		}
		
		// Stays true after completion, so later entries rerun this block unless the collider is
		// off first.
		if(NumberOFBlockToRemove == 0){
			
			Debug.Log("RemoveIceObjective --> calling base.ObjectiveCompleted()");
			
			if(next!=null)
				next.SetActive(true);
			
			//make the box collider false
			gameObject.GetComponent<BoxCollider>().enabled = false;
			
			//make all the child of its first child false (its child 0 is a ice model) make all the ice model false
			GameObject iceObject = gameObject.transform.GetChild(0).gameObject;
			for(int i=0;i<iceObject.transform.childCount;i++){
				Debug.Log("child name:"+iceObject.name);
				iceObject.transform.GetChild(i).gameObject.SetActive(false);
			}
			
			ObjectiveCompleted();
			
			
		}
		
	}

}
