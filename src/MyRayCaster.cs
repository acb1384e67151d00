/*
 * Casts a 2-unit ray along the object's local right axis each frame while attachHinge is true,
 * remembering the hit object and showing the hinge button when the hit collider's name equals
 * colliderNameToBeHit. A click on that button clears attachHinge and runs attachHingeFunction,
 * which attaches the joint, hands the body to physics, swaps the arrows for the camera arrow and
 * list, and pulls the follow camera back.
 */
using UnityEngine;

public class MyRayCaster : MonoBehaviour {
	public GameObject HingeButton;
	public string colliderNameToBeHit = string.Empty;
	public GameObject rayHittingObject;
	public AttachHingeJoint attachHingeOnPlane;
	public Rigidbody bodyToBeAttached;
	public SmoothFollowCSharp smoothFollow;
	public GameObject camArrow;
	public GameObject arrow;
	public GameObject arrow1;
	public GameObject list;
	public bool attachHinge = true;
    public Camera cam;
	public Transform camView;
	
	Ray ray;
	RaycastHit hit;
	
	void Start () {
	  camArrow.SetActive(false);
	  list.SetActive(false);
	  HingeButton.GetComponent<DialogButton>().TouchDown_Click_Event += onClick;
	  // The ray is only created here; Update rewrites its origin and direction each frame so it
	  // follows the moving transform.
	  ray  = new Ray (transform.position , transform.right);	
	}
	
	void Update () {	  
		Debug.DrawRay(transform.position,transform.right,Color.blue,0.01f);
		ray.origin = transform.position  ;
		ray.direction = transform.right;
		// With attachHinge false no raycast runs, so hit and rayHittingObject keep their last
		// values after a click.
		if(attachHinge  && Physics.Raycast(ray,out hit,2 ) ) {
			Debug.Log("Ray hitting : "+ hit.collider.name);
			rayHittingObject = hit.collider.gameObject;
			if(hit.collider.name == colliderNameToBeHit) {
			  HingeButton.SetActive(true);
			
			
		   }
		}
		else{
		
		}
		 
	 
	}
	
	
	void OnCollisionEnter(Collision col) {
	 
	}
	
	void onClick(GameObject sender) {
	
	 attachHinge = false;
	 attachHingeFunction();
	}
	
	public void attachHingeFunction() {	 
		attachHingeOnPlane.attach();
		bodyToBeAttached.isKinematic = false;
		arrow.SetActive(false);
		arrow1.SetActive(false);
	  	HingeButton.GetComponent<DialogButton>().enabled = false;
	    HingeButton.GetComponent<Animation>().enabled = false;
		smoothFollow.height = 20;
		smoothFollow.distance = 50f;
		camArrow.SetActive(true);
		list.SetActive(true);
		camView.Rotate(0,0,0);
		attachHingeOnPlane.gameObject.GetComponent<VehicleControl>().carSetting.wantedRpm =300 ;
	
	
	}
	
	public GameObject getRayHitObject() {
	    
		return rayHittingObject;	
	
	}
}
