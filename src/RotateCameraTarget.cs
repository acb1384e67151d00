/*
 * Casts a ray straight down each frame and, only on a hit, checks the hit object's name and then
 * its tag against the lists. Each check turns cameraTarget by rotateAngle about Y on a match and
 * turns it back otherwise, so when both lists are non-empty the tag check decides the final state.
 */
using UnityEngine;

public class RotateCameraTarget : MonoBehaviour {
	
	public Transform cameraTarget;
	public float rotateAngle;
	public string[] tags;
	public string[] names;
	
	Transform normalTransform;
	RaycastHit hit;
	/// <summary>
	/// Prevents stacking: with rotateAngle 90, three matching frames turn the target 90 degrees in
	/// all, and only a later non-match turns it back.
	/// </summary>
	bool rotated;
	
	void Start () {
	
	}
	
	void Update () {
		
		Ray r = new Ray(transform.position,-transform.up);
		
		if(Physics.Raycast(r,out hit)){

			Debug.DrawRay(r.origin,r.direction);
			CheckAndRotateTarger();
		}
		
	}
	
	void CheckAndRotateTarger(){
		checkForNames();
		checkForTags();
	}
	
	void checkForTags(){
		
		// An empty tags array skips this check, leaving whatever the name check set.
		if(tags.Length>0){
			bool found = false;
			for(int i=0;i<tags.Length;i++){
				if(tags[i] == hit.transform.tag){
					found = true;
					break;
				}
			}
			
			if(found){
				rotateCameraTarget();
			}else{
				normalCameraTarget();
			}
			
		}
		
	}
	
	void checkForNames(){
		
		if(names.Length>0){
			bool found = false;
			for(int i=0;i<names.Length;i++){
				if(names[i] == hit.transform.name){
					found = true;
					break;
				}
			}
			
			if(found){
				rotateCameraTarget();
			}else{
				normalCameraTarget();
			}
			
		}
		
	}
	
	void rotateCameraTarget(){
		if(!rotated){
			Debug.Log("rotateCameraTarget");
			rotated = true;
			cameraTarget.Rotate(0,rotateAngle,0);
		}
		
	}

	void normalCameraTarget(){
	
		if(rotated){
			Debug.Log("normalCameraTarget");
			rotated = false;
			cameraTarget.Rotate(0,-rotateAngle,0);
		}
		
	}
	
}
