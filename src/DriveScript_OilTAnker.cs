/*
 * Drives a truck and its trailer through Unity wheel colliders. Each Update resets the rigidbody's
 * center of mass and casts a ray down at the ground. It then works out motor torque and steering:
 * from keyboard axes when the platform code is 0 or 7, and otherwise from the accelerator and
 * steer fields, which Rotation_Tanker writes. Next it either brakes or drives the wheel colliders,
 * and finally spins the visible wheel meshes from the rpm of one rear collider. Collision and
 * trigger handlers play a crash sound, change the shared outside camera height, and raise or lower
 * engine power.
 */
using UnityEngine;

public class DriveScript_OilTAnker : MonoBehaviour
{
		//wheels
		public Transform[] frontWheels;
		public Transform[] powerWheels;
		public Transform[] wheels;
		public Transform[] visibleWheels;
		public Transform[] trailerWheelsCollider;
	
		//car
		public GameObject tailLights;
		public GameObject reverseLights;
		public float engineStart=0;
		public float enginePower = 30f;
		
		public float power;
		public float brake;
		public float brakeValue = .05f;
		public float steer;
		public float maxSteer = 25f;
		public float divider = 10f;
		public float busSpeed;
		public bool raceOn;
		public float accelerator;
		private RaycastHit hit;
		private Ray myRay;
		private GameObject hudCameraObj;
		private HudCameraScript hudScript;

		int Platform;
		GameObject gameplay;


		public Vector3 centerOfMass_;
		public Vector3 centerOfMass_brake;
		Vector3 CenterOfMass;

		public AudioClip Crashsound;
		public Camera Main2dCamera;

		// Use this for initialization
		void Start ()
		{
				// The truck starts with the normal center of mass; braking later swaps in
				// centerOfMass_brake.
				CenterOfMass = centerOfMass_;
				Platform = (int)Application.platform;
				// Start needs a scene object named "Hud Camera" that carries a HudCameraScript, or
				// the GetComponent call runs on null.
				hudCameraObj = GameObject.Find ("Hud Camera");
				hudScript = (HudCameraScript)hudCameraObj.GetComponent ("HudCameraScript");

				for (int i = 0; i < frontWheels.Length; i++) {
						WheelCollider c = frontWheels [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
						c.steerAngle = 0;
				}
		}

		// Update is called once per frame
		void Update ()
		{
				// The center of mass is applied here, before the brake branch below picks the next
				// value, so a brake or release takes effect one frame later.
				gameObject.rigidbody.centerOfMass = CenterOfMass;
				Vector3 downDir = transform.TransformDirection (Vector3.up);
				Vector3 forwardDir = transform.TransformDirection (Vector3.forward);
		
				// The ray goes straight down along the truck's own up axis for up to 60 units, and
				// the hit is drawn and logged.
				if (Physics.Raycast (transform.position, -downDir, out hit, 60)) {
						
						Debug.DrawLine (transform.position, hit.point, Color.red);
						Debug.Log ("RayCast Hit" + hit.collider.name);
						if (hit.collider.gameObject.tag == "startPosition") {

								
						} else if (hit.collider.gameObject.tag == "startPosition1") {
								
						} else if (hit.collider.gameObject.tag == "endPosition") {
								
						} 
						else if ((hit.collider.gameObject.tag == "endPosition1")) {
								

								
						} else if (hit.collider.gameObject.tag == "endPosition2") {
								
						} else if (hit.collider.gameObject.tag == "gasStation") {
								
						} else if (hit.collider.gameObject.tag == "repairShop") {
								
						} else if (hit.collider.gameObject.tag == "sleepingPosition") {
								
						}
												
						
								
								

				} else {

						
						
				}	


		
				
				
				// engineStart gates power: with the default of 0 there is no torque. For example,
				// accelerator 1 × enginePower 30 × engineStart 1 gives 30.
				power = accelerator * enginePower * engineStart;
				// On platform codes 0 and 7, keyboard axes replace both power and steer, so
				// engineStart and the steer value written by Rotation_Tanker are ignored there.
				if (Platform == 0 || Platform == 7) {
						power = Input.GetAxis ("Vertical") * enginePower;
						steer = Input.GetAxis ("Horizontal") * maxSteer;
						
			
						if (Input.GetKey ("space")) {
								applyBreak ();
						} else {
								releaseBreak ();
						}
				}
				for (int i = 0; i < frontWheels.Length; i++) {
			
						WheelCollider c = frontWheels [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
						c.steerAngle = steer;
				}
		

				// While braking, the front colliders get half the brake torque and the power and
				// trailer colliders get the full amount. For example, brake 100 gives 50 at the
				// front.
				if (brake > 0) { //braking
						CenterOfMass = centerOfMass_brake;
						for (int i = 0; i < frontWheels.Length; i++) {
				
								WheelCollider c = frontWheels [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.brakeTorque = brake / 2;
						}    
			
						for (int i = 0; i < powerWheels.Length; i++) {
				
								WheelCollider c = powerWheels [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.brakeTorque = brake;
				                
						}
			
						for (int i = 0; i < trailerWheelsCollider.Length; i++) {
				
								WheelCollider c = trailerWheelsCollider [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.brakeTorque = brake;
				
						}
			
				} else {
						// On release, every brake torque is cleared and only the power wheels
						// receive motor torque.
						CenterOfMass = centerOfMass_;

			
						for (int i = 0; i < frontWheels.Length; i++) {//front
				
								WheelCollider c = frontWheels [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.brakeTorque = 0;
						}    
			
						for (int i = 0; i < wheels.Length; i++) {//the rear
								GetCollider (i).brakeTorque = 0;
						}    
			
						for (int i = 0; i < powerWheels.Length; i++) {
				
								WheelCollider c = powerWheels [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.motorTorque = power;
				                
						}
			
						for (int i = 0; i < trailerWheelsCollider.Length; i++) {
				
								WheelCollider c = trailerWheelsCollider [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.brakeTorque = 0;
				
						}
			
				}
		
		
				// Speed is read from wheels[1], so the wheels array needs at least two entries.
				busSpeed = GetCollider (1).rpm; //the rpm of the wheels
		
		
				// Pitch rises with wheel rpm: 100 rpm gives 1.5, and -100 rpm in reverse gives
				// 0.5.
				audio.pitch = 1 + (busSpeed / 200); //set the audio pitch 
				
				// Negative rpm means rolling backwards; the trailer colliders then add a quarter
				// of the power, for example -30 becomes -7.5.
				if (busSpeed < 0) {
						for (int i = 0; i < trailerWheelsCollider.Length; i++) {
				
								WheelCollider c = trailerWheelsCollider [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.motorTorque = power / 4;
				
						}
			
				} else {
						// Driving forward, the trailer wheels roll free again.
						for (int i = 0; i < trailerWheelsCollider.Length; i++) {
								WheelCollider c = trailerWheelsCollider [i].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
								c.motorTorque = 0;
						}
				}
				//rotate the visible wheels
				getVisibleWheel (0).transform.Rotate (busSpeed * 6 * Time.deltaTime, 0, 0);
				// Multiplying rpm by 6 gives degrees per second (360 / 60), so at 10 rpm a wheel
				// turns 60 degrees each second.
				getVisibleWheel (1).transform.Rotate (busSpeed * 6 * Time.deltaTime, 0, 0);
				//turn the visible wheels
				getVisibleWheel (0).transform.localRotation = Quaternion.Euler (0, steer, 0);
				// Visible wheels 0 and 1 are the steered ones; the loop below starts at index 2 to
				// spin the rest.
				getVisibleWheel (1).transform.localRotation = Quaternion.Euler (0, steer, 0);
		
				//rotate all the wheels
				for (int i=2; i<visibleWheels.Length; i++) {
			
						getVisibleWheel (i).transform.Rotate (busSpeed * 6 * Time.deltaTime, 0, 0);
			
				}
			
				
		}
	

		/// <summary>
		/// Brake torque scales with the truck's mass: mass 2000 with brakeValue 0.05 gives 100.
		/// </summary>
		public void applyBreak ()
		{
				brake = rigidbody.mass * brakeValue;
				
		
				// Tail lights are optional; when none are assigned, the brake still works.
				if (tailLights)
						tailLights.SetActive (true);
		
		}
	
		public void releaseBreak ()
		{
				brake = 0;
			
				if (tailLights)
						tailLights.SetActive (false);
		
		}
	
		/// <summary>
		/// Only the "Hardle" and "buildings" tags trigger vibration and the crash sound, which
		/// plays through Main2dCamera's audio source.
		/// </summary>
		void OnCollisionEnter (Collision collision)
		{
				if (collision.gameObject.tag == "Hardle" || collision.gameObject.tag == "buildings") {
						Handheld.Vibrate();
						Main2dCamera.audio.PlayOneShot (Crashsound);
				} else if (collision.gameObject.tag == "UnderPass") {
						Debug.Log ("Underpass detected");
				}
		}

		/// <summary>
		/// An UnderPass sets the static outside camera height, which all HudCameraScript users
		/// share, to 1.2; an overHead zone adds 5 to enginePower. Both are undone in OnTriggerExit,
		/// so the enter and exit events must pair up.
		/// </summary>
		void OnTriggerEnter (Collider c)
		{
			if (c.collider.tag == "UnderPass") {
						HudCameraScript.outsideCamHeight = 1.2f;
				}if (c.collider.tag == "overHead") {
						this.enginePower += 5;
				}


		}


		void OnTriggerExit (Collider c)
		{
				if (c.collider.tag == "UnderPass") {
						Debug.Log ("UnderPass OnTriggerExit");
						HudCameraScript.outsideCamHeight = 2.0f;
				}
				
				if (c.collider.tag == "overHead") {
						this.enginePower -= 5;
				}
		}
	
		GameObject getWheel (int n)
		{
				return wheels [n].gameObject;
		}

		GameObject getVisibleWheel (int n)
		{
				return visibleWheels [n].gameObject;
		}
	
		/// <summary>
		/// Reads from wheels, not visibleWheels. It is used both to clear rear brakes and to read
		/// rpm.
		/// </summary>
		WheelCollider GetCollider (int n)
		{
				return wheels [n].transform.gameObject.GetComponent ("WheelCollider") as WheelCollider;
		}
	
		/// <summary>
		/// A kinematic rigidbody is no longer moved by physics, so the truck holds still until
		/// isKinematic is cleared.
		/// </summary>
		public void pauseTruck ()
		{
				transform.GetComponent<Rigidbody> ().isKinematic = true;
		}
}
