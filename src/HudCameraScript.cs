/*
 * Turns touches and mouse clicks on the HUD into truck controls and sounds. Start picks the truck
 * for the saved level, adds two audio sources to it and binds driveScript to that truck's drive
 * component. Each frame, rays from HudCamera find which button was hit. A touch beginning on race
 * sets the accelerator from the gear direction, and one on brake applies the brake. Any ended
 * touch resets both and may cycle the gear. A mouse release reaches the start button and a mouse
 * press the horn, both only while isPause is false.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {



	public Camera HudCamera;
	public GameObject hornButton;
	public GameObject lightButton;
	public GameObject cameraButton;
	public GameObject startButtonHelp;
	public GameObject startButton;
	public GameObject raceButton;
	public GameObject breakButton;
	public GameObject gearButton;
	public GameObject insideView;
	public GameObject outsideView;
	public GameObject hudObj;
	public float direction;

	public static float outsideCamHeight = 2.0f;
	public bool isPause;

	private GameObject Truck;
	public GameObject Truck_oil;
	public GameObject Truck_car;
	public GameObject TruckLights1;
	public GameObject SelectedTruckLights;

	public GameObject OutSideCamera;
	public GameObject InSideCamera1;
	public GameObject InSideCamera2;
	public GameObject InSideCamera3;
	public GameObject InSideCamera4;
	public AudioClip hornClip;
	public AudioClip breakClip;
	public AudioClip busStartClip;
	public AudioClip busSoundClip;
	public AudioClip crashSoundClip;
	public AudioClip lightSoundClip;

	private AudioSource mAudioSource;
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;
	public DriveScript_OilTAnker driveScript;
	
	public DriveScript_OilTAnker Oil;
	public DriveScript_OilTAnker Car;

	RaycastHit hit;
	Ray myRay;
	Ray ray;
	Touch touch;

	public Sprite race1;
	public Sprite break1;
	public Sprite engine1;
	public Sprite gear1;
	public Sprite gear2;
	public Sprite gear3;
	public Sprite race;
	public Sprite Break;
	// Use this for initialization
	void Start () {

// Levels 1, 3 and 10 use the oil truck and levels 4, 6 and 8 the car truck; no other level value
// assigns Truck.
if(PlayerPrefs.GetInt("level")==1)
{
	Truck=Truck_oil;
}
else if(PlayerPrefs.GetInt("level")==3)
{
	Truck=Truck_oil;
}
else if(PlayerPrefs.GetInt("level")==4)
{
	Truck=Truck_car;
}
else if(PlayerPrefs.GetInt("level")==6)
{
	Truck=Truck_car;
}
else if(PlayerPrefs.GetInt("level")==8)
{
	Truck=Truck_car;
}
else if(PlayerPrefs.GetInt("level")==10)
{
	Truck=Truck_oil;
}

// This line sets the inspector-assigned script before driveScript is rebound below, while Oil and
// Car both get their engine marked as started.
driveScript.engineStart=1f;

		Oil.engineStart=1f;
		Car.engineStart=1f;
		SelectedTruckLights = Truck.transform.FindChild ("TruckFront").FindChild ("Head Lights").gameObject;

		// Horn plays on its own source, so stopHorn stops it without cutting crash or light sounds.
		mAudioSource2 = Truck.AddComponent<AudioSource> ();
		mAudioSource = Truck.AddComponent<AudioSource> ();
	
		// Rebinds driveScript to the TruckFront component of the chosen truck, so all later button
		// handling drives that truck.
		driveScript = (DriveScript_OilTAnker)Truck.transform.FindChild ("TruckFront").GetComponent("DriveScript_OilTAnker");

		if (driveScript != null)
			Debug.Log ("Drive script working");

	
	}
	
	// Update is called once per frame
	void Update () {

		// Each touch is raycast separately, so race and brake held by two fingers are handled in
		// the same frame.
		for (var i=0;i<Input.touchCount;i++) {
			touch = Input.GetTouch(i);
			ray = HudCamera.ScreenPointToRay(touch.position);
			if(Physics.Raycast(ray, out hit))
			{
				if(touch.phase == TouchPhase.Began)
				{
					touchBegainFunctions(hit);
					
				}
				if(touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Moved)
				{
					touchEndFunctions(hit);

				}
				

			}


		}

		//Code added for Mouse
		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(myRay, out hit))
		{

			if(Input.GetMouseButtonUp(0) && !isPause)
			{
				BtnFunctions(hit);
			}
			if(Input.GetMouseButtonDown(0) && !isPause)
			{
				if(hit.collider.gameObject==hornButton.gameObject)
				{
					playHorn();
				}
				
			}
		}

	}

	void touchBegainFunctions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject==raceButton.gameObject)
		{
			// The help prompt shows only while the engine is not started, that is, while
			// engineStart equals 0.
			if(driveScript.engineStart==0)
				startButtonHelp.SetActive(true);
			else
				startButtonHelp.SetActive(false);		


			raceButton.GetComponent<SpriteRenderer>().sprite = race1;
			// The accelerator takes the gear direction, so racing passes -1 with direction -1 and
			// 0 in neutral.
			driveScript.accelerator=direction; 
			driveScript.raceOn =true;
			Debug.Log ("Racing on, drive Script accelaerator "+driveScript.accelerator);
		}
		if(mhit.collider.gameObject==breakButton.gameObject)
		{
			breakButton.GetComponent<SpriteRenderer>().sprite = break1;

			playBreakSound();
			driveScript.applyBreak();
		}
	}
	void touchEndFunctions(RaycastHit mhit)
	{
		if(hit.collider.gameObject==gearButton.gameObject)
		{
			// The gear cycles from 0 to 1 to -1 and back to 0, one step for each touch ending on
			// the gear button, and each step shows its own sprite.
			if(direction==0)
			{

				gearButton.GetComponent<SpriteRenderer>().sprite = gear1;
				direction =1;
			}
			else if(direction==1)
			{
				gearButton.GetComponent<SpriteRenderer>().sprite = gear3;
				direction =-1;
			}
			else if(direction==-1)
			{
				gearButton.GetComponent<SpriteRenderer>().sprite = gear2;
				direction =0;
			}
		}

		// Any ended touch that hits a collider, whichever button it is, releases race and brake
		// and zeroes the accelerator.
		raceButton.GetComponent<SpriteRenderer>().sprite = race; 
		breakButton.GetComponent<SpriteRenderer>().sprite = Break;
		driveScript.accelerator=0f; 
		driveScript.raceOn =false;
		driveScript.releaseBreak();
	}

	void BtnFunctions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject==startButton.gameObject)
		{
			startFunction();
			
		}
	}

	public void playHorn()
	{
		mAudioSource2.PlayOneShot (hornClip);
	}
	public void playCrashSound()
	{
		mAudioSource.PlayOneShot (crashSoundClip);
	}
	public void playLightSound()
	{
		mAudioSource.PlayOneShot (lightSoundClip);
	}
	public void stopHorn()
	{
		mAudioSource2.Stop ();
	}
	public void playBusStart()
	{

		// The engine loop plays on the truck's audio component while the start clip plays once
		// over the separate source, so both are heard together.
		Truck.audio.clip =busSoundClip;
		Truck.audio.loop = true;
		Truck.audio.Play ();
		mAudioSource.PlayOneShot (busStartClip);
	}
	public void playBreakSound()
	{
	}

	public void playBusSound()
	{
		Truck.audio.Play ();
	}
	public void stopBusSound()
	{
		Truck.audio.Stop ();
	}
	void startFunction()
	{
	}

}
