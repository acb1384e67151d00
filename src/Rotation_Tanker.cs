/*
 * Turns mouse or touch drags on an on-screen steering wheel into the steer value of the truck's
 * DriveScript_OilTAnker. Start picks the truck from the saved "level" preference. total holds the
 * wheel rotation in degrees, clamped to ±270. Every change to total writes total / divider into
 * driveScript.steer, and OnGUI draws the wheel texture rotated by total. OnDown records the
 * starting angle around the wheel center, and OnDrag adds the angle change between points. OnUp
 * sets isMouseUp, after which Update eases total back to zero.
 */
using UnityEngine;

public class Rotation_Tanker : MonoBehaviour
{
		public Camera hcamera;
		bool flag;
		bool isMouseUp;
		//this information is about the background image where it is placed
		Rect steeringRect;
		Rect steeringRect2;
		public Texture2D touchRectTexture;
		public Texture2D texture_steering;
		float stx;
		float sty;

	
		private DriveScript_OilTAnker driveScript;
		private HudCameraScript hudScript;
	
	
		GameObject Truck;
		public GameObject Truck_Oil;
		public GameObject Truck_Car;
		public int busNum;
		Vector2 p1, p2;
		float angle2, angle1, total, prevtotal;
		bool isClockwise;
		bool isPaused;
		int Platform;
		RaycastHit hit;
		RaycastHit hit2;
		int steeringTouchPoint;
	
		private void Pause (bool val)
		{
				isPaused = val;
		}
	
		// Use this for initialization
		void Start ()
		{
		 
		sty = Utils.getY (350f);
		stx = Utils.getX (40f);
		flag = false;
					
				// Levels 1, 3 and 10 use the oil truck, and levels 4, 6 and 8 use the car truck.
				// Any other level leaves Truck unset, so the lookup below needs one of these
				// values.
				if (PlayerPrefs.GetInt ("level") == 1) {
						Truck = Truck_Oil;
				} else if (PlayerPrefs.GetInt ("level") == 3) {
						Truck = Truck_Oil;
				} else if (PlayerPrefs.GetInt ("level") == 4) {
						Truck = Truck_Car;
				} else if (PlayerPrefs.GetInt ("level") == 6) {
						Truck = Truck_Car;
				} else if (PlayerPrefs.GetInt ("level") == 8) {
						Truck = Truck_Car;
				} else if (PlayerPrefs.GetInt ("level") == 10) {
						Truck = Truck_Oil;
				}

				// The drive script sits on a child named "TruckFront" of the chosen truck.
				driveScript = (DriveScript_OilTAnker)Truck.transform.FindChild ("TruckFront").GetComponent ("DriveScript_OilTAnker");
		
				// steeringRect is where the wheel is drawn; steeringRect2 is the larger area in
				// which a touch can grab it.
				steeringRect = new Rect (stx, sty, Utils.getX (texture_steering.width + 110), Utils.getX (texture_steering.height + 110));
				steeringRect2 = new Rect (Utils.getX (-50), Utils.getY (200), Utils.getX (400), Utils.getY (400));
				Platform = (int)Application.platform;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (!isPaused) {
						Ray ray;
						int i = Input.touchCount;
			
						ray = hcamera.ScreenPointToRay (Input.mousePosition);
			
			
						if (Platform == 0 || Platform == 7) { //for mouse pointer
			
								if (Input.GetAxis ("Horizontal") > 0.0f) {
										isMouseUp = false;
										// Keyboard steering adds 8 degrees per frame at full axis.
										// With divider 10, ten frames give total 80 and steer 8.
										total = total + (Input.GetAxis ("Horizontal") * 8);
										driveScript.steer = total / driveScript.divider; // make it less sensitive
				
								}
			
								if (Input.GetAxis ("Horizontal") < 0.0f) {
										isMouseUp = false;
										total = total + (Input.GetAxis ("Horizontal") * 8);
										driveScript.steer = total / driveScript.divider; // make it less sensitive
				
										
										
								} else if (Input.GetAxis ("Horizontal") == 0.0f) {
					
					
								}
								//mouse down
								if (Input.GetMouseButtonDown (0)) {
					
										OnDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					
					
								}
								//for mosue draging
								if (Input.GetMouseButton (0)) {
					 
										OnDrag (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					 
										//else if for mouse press up
								} else if (Input.GetMouseButtonUp (0)) {
					 
										OnUp ();
					 
					 
								}
			
			
						} else { //for touch
								// With no touches at all, the wheel is released and starts easing
								// back.
								if (i == 0) {
										OnUp ();
								}
					
								for (int k = 0; k < Input.touchCount; k++) {
					
										Touch touch1 = Input.GetTouch (k);
										ray = hcamera.ScreenPointToRay (touch1.position);
					
										if (touch1.phase == TouchPhase.Began && isInBounds (touch1.position)) {//touch down 
												OnDown (touch1.position);
												
						
												
						
												// The index of the touch that grabbed the wheel is
												// remembered, so only that touch ending or being
												// cancelled releases it.
												steeringTouchPoint = k;
										}
										if (touch1.phase == TouchPhase.Moved && isInBounds (touch1.position)) {//moved 
												OnDrag (touch1.position);
						
										} else if (touch1.phase == TouchPhase.Stationary) {//stationary
							
										} else if (touch1.phase == TouchPhase.Ended) {//touch released
												if(k==steeringTouchPoint){
													OnUp ();
												}
										} else if (touch1.phase == TouchPhase.Canceled) {//if the current touch is cancel
						
												if(k==steeringTouchPoint){
													OnUp ();
												}
										}
					
								}
			
						}
				//after Touch up / mouse up 
		
						if (isMouseUp) {
								// After release, total moves toward zero by a step of
								// Utils.getX(14) each frame and snaps to 0 when it would cross.
								// With a step of 14, 30 goes to 16, then 2, then 0.
								if (total > 0.0f) {
										total -= Utils.getX (14); 
										if (total < 0.0f) {
												total = 0.0f;
												isMouseUp = false;
										}
										driveScript.steer = total / driveScript.divider; // make it less sensitive
					
								} else if (total < 0.0f) {
										
										total += Utils.getX (14); 
										if (total > 0.0f) {
												total = 0.0f;
												isMouseUp = false;
										}
										driveScript.steer = total / driveScript.divider; // make it less sensitive
					
								}
								
						}
			
			
			
				}
		}
	
		bool isInBounds (Vector2 position)
		{
				// Touch and mouse positions have their origin at the bottom left, while GUI rects
				// use the top left, so y is flipped before the test.
				Vector2 pos = new Vector2 (position.x, Screen.height - position.y);
				return steeringRect2.Contains (pos);
		}
		
		//The touch is down
		void OnDown (Vector2 touch)
		{
				isMouseUp = false;
				p1 = touch;
				// The wheel center is converted back to bottom-origin screen coordinates to match
				// the input position.
				angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
		
		}
		
		void OnDrag (Vector2 touch)
		{
				angle2 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), touch);
		
				// The clamp runs before this step's change is added, so total can pass ±270 until
				// the next clamp here or in OnGUI.
				if (total > 270.0f) {
						total = 270;
				}
				if (total < -270.0f) {
						total = -270f;
				}
				
		
				// Both angles are truncated to whole degrees, and steps smaller than one degree
				// are ignored.
				int X = (int)(angle1);
				int Y = (int)(angle2);
		
				if (X != Y) {
			
						// A step counts only when both angles have the same sign, so moving across
						// 0 or ±180 degrees adds nothing for that step. Clockwise motion increases
						// total: -30 to -40 adds 10, and 30 to 20 also adds 10.
						if (X < 0 && Y < 0) {
					
								total = total + Mathf.Abs (Y) - Mathf.Abs (X);
								driveScript.steer = total / driveScript.divider; // make it less sensitive
							
				
						}
			
						if (X > 0 && Y > 0) {
					
								total = total + Mathf.Abs (X) - Mathf.Abs (Y);
								driveScript.steer = total / driveScript.divider; // make it less sensitive
							
				
						}
			
						if (total >= prevtotal) {
								isClockwise = true;
						} else if (total <= prevtotal) {
								isClockwise = false;
						}
				
						prevtotal = total;
				}
				 // The current point becomes the reference even for skipped steps, so the next
				 // step does not jump.
				 angle1 = angle2;
				p1 = touch;
		
			
		}
		
		void OnUp ()
		{
				// Copying angle2 keeps angle1 current for the next grab.
				angle1 = angle2;
				isMouseUp = true;
		
		}
	
		float GetAngleOfLineBetweenTwoPoints (Vector2 p1, Vector2 p2)
		{
				float xDiff = p2.x - p1.x;
				float yDiff = p2.y - p1.y;
				// Returns degrees in the range -180 to 180, measured counterclockwise from the
				// positive x axis.
				return Mathf.Atan2 (yDiff, xDiff) * (180.0f / Mathf.PI);
		}
	
		void OnGUI ()
		{
				if (transform != null) {
						if (total > 270.0f) {
								total = 270;
						}
						if (total < -270.0f) {
								total = -270f;
						}
			
			
						GUI.color = new Color32 (255, 255, 255, 150);
						GUI.depth = 2;
			
						GUI.color = new Color32 (255, 255, 255, 255);
						// The pivot uses GUI coordinates (sty + height/2) rather than the flipped
						// center used in OnDown. A positive angle turns the texture clockwise,
						// matching clockwise drags.
						GUIUtility.RotateAroundPivot (total, new Vector2 (stx + steeringRect.width / 2, sty + steeringRect.height / 2));
						GUI.DrawTexture (steeringRect, touchRectTexture);
				}
		}
		
		
	

}
