/*
 * Drives the game's driving, police, tram, traffic and small behaviour scripts through scenes
 * built by hand. Each test makes objects with Make, Tagged, Script or the builders below and sets
 * the fields a script needs. Most tests then switch the scene root on, feed input through Host and
 * step with Program.Run or Host.Frame before asserting on fields, components, PlayerPrefs and the
 * log. Collision and trigger messages are sent with Touch, which names the handler and the other
 * object. Static state on GameManager, HudCameraScript and NavMashAgentScript is not tied to a
 * scene, so tests that read it set it first.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using Xunit;

// J22–J35: driving, police, tram, traffic and the small behaviours.
public class DrivingTests : SceneTest
{
	/// <summary>
	/// Creates count children of parent named name0, name1 and so on, each with a WheelCollider,
	/// and returns their transforms in that order; Wheels ("Front", front, 2) yields Front0 and
	/// Front1, so index 0 in the asserts means Front0.
	/// </summary>
	static Transform[] Wheels (string name, GameObject parent, int count)
	{
		var wheels = new Transform[count];
		for (int i = 0; i < count; i++) {
			wheels [i] = Make (name + i, parent).transform;
			wheels [i].gameObject.AddComponent<WheelCollider> ();
		}
		return wheels;
	}

	/// <summary>
	/// The wheel must carry a WheelCollider, as every wheel made by Wheels does; the brake torque
	/// is read after each run to see what was applied.
	/// </summary>
	static float Brake (Transform wheel) { return wheel.GetComponent<WheelCollider> ().brakeTorque; }

	// A truck whose "TruckFront" holds its drive script, as the HUD and the steering wheel look it up.
	static DriveScript_OilTAnker Truck (string name, GameObject root)
	{
		// The named object is the parent of TruckFront, so drive.transform.parent.gameObject is
		// that whole truck, which Hud and Wheel hand to the HUD and steering scripts.
		GameObject front = Make ("TruckFront", Make (name, root));
		Make ("Head Lights", front);
		front.AddComponent<Rigidbody> ().mass = 5000f;
		front.AddComponent<AudioSource> ();
		DriveScript_OilTAnker drive = front.AddComponent<DriveScript_OilTAnker> ();
		drive.frontWheels = Wheels ("Front", front, 2);
		drive.powerWheels = Wheels ("Power", front, 2);
		drive.wheels = Wheels ("Rear", front, 2);
		drive.visibleWheels = Wheels ("Visible", front, 3);
		drive.trailerWheelsCollider = Wheels ("Trailer", front, 1);
		// The clip name 'crash' is what the crash assertions look for in the log.
		drive.Crashsound = new AudioClip { name = "crash" };
		Fill (drive);
		return drive;
	}

	static DriveScript_OilTAnker Tanker ()
	{
		GameObject root = Program.Scene ("GamePlay");
		// The HUD camera script is present but disabled, so it does not act on the truck during
		// runs; the trigger test still reads its static outsideCamHeight.
		Make ("Hud Camera", root).AddComponent<HudCameraScript> ().enabled = false;
		DriveScript_OilTAnker drive = Truck ("Tanker", root);
		// A centre of mass distinct from the default, so the braking test can see that it was put
		// on the rigidbody.
		drive.centerOfMass_brake = new Vector3 (0, -1, 0);
		// Tail lights start off, so their switching on can be credited to Space and their
		// switching off to its release.
		drive.tailLights.SetActive (false);
		root.SetActive (true);
		return drive;
	}

	[Fact]
	public void OilTanker_KeysGiveTorqueAndSteer_SpaceBrakesWithTailLights_CrashVibratesAndSounds ()
	{
		// The editor platform is set so that the keyboard axes and keys drive the truck; the
		// second test sets accelerator and engineStart directly instead.
		Host.SetPlatform (RuntimePlatform.WindowsEditor);
		DriveScript_OilTAnker drive = Tanker ();
		Host.SetAxis ("Vertical", 1f);
		Host.SetAxis ("Horizontal", 0.5f);
		Program.Run (1);
		Assert.Equal (12.5f, drive.frontWheels [0].GetComponent<WheelCollider> ().steerAngle);
		Assert.Equal (30f, drive.powerWheels [1].GetComponent<WheelCollider> ().motorTorque);

		Host.SetKey (KeyCode.Space, true);
		Program.Run (2);
		// With Space held, brake is 250; the front wheels are expected to get half of it (125),
		// while the power and trailer wheels get all 250.
		Assert.Equal (250f, drive.brake);
		Assert.Equal (125f, Brake (drive.frontWheels [0]));
		Assert.Equal (250f, Brake (drive.powerWheels [0]));
		Assert.Equal (250f, Brake (drive.trailerWheelsCollider [0]));
		Assert.True (drive.tailLights.activeSelf);
		Assert.Equal (new Vector3 (0, -1, 0), drive.rigidbody.centerOfMass);
		Host.SetKey (KeyCode.Space, false);
		Program.Run (1);
		Assert.Equal (0f, Brake (drive.frontWheels [0]));
		Assert.False (drive.tailLights.activeSelf);

		// A collision with a 'buildings'-tagged object is checked through the log lines for the
		// vibration and for the 'crash' clip set in Truck.
		Touch (drive, "OnCollisionEnter", Tagged ("House", "buildings", Vector3.zero));
		Assert.True (Logged ("Handheld.Vibrate") && Logged ("PlayOneShot: crash"));
	}

	[Fact]
	public void OilTanker_TouchPowerNeedsTheEngine_ReverseDrivesTheTrailer_TriggersChangeCameraHeightAndPower ()
	{
		DriveScript_OilTAnker drive = Tanker ();
		drive.accelerator = 1f;
		Program.Run (1);
		Assert.Equal (0f, drive.powerWheels [0].GetComponent<WheelCollider> ().motorTorque);
		// engineStart lets the same accelerator give 30 torque; the negative rear-wheel rpm marks
		// reversing, which is expected to also drive the trailer with 7.5, a quarter of 30, and
		// set the engine pitch to 0.5.
		drive.engineStart = 1f;
		drive.wheels [1].GetComponent<WheelCollider> ().rpm = -100f;
		Program.Run (1);
		Assert.Equal (30f, drive.powerWheels [0].GetComponent<WheelCollider> ().motorTorque);
		Assert.Equal (7.5f, drive.trailerWheelsCollider [0].GetComponent<WheelCollider> ().motorTorque);
		Assert.Equal (0.5f, drive.audio.pitch);
		// A positive rpm takes the torque off the trailer again.
		drive.wheels [1].GetComponent<WheelCollider> ().rpm = 100f;
		Program.Run (1);
		Assert.Equal (0f, drive.trailerWheelsCollider [0].GetComponent<WheelCollider> ().motorTorque);

		// Both triggers are entered before the first check and both left before the second, so the
		// asserts check the pair of changes together (height 1.2 and power 35, then back to 2 and
		// 30), not which trigger causes which.
		GameObject underpass = Tagged ("Underpass", "UnderPass", Vector3.zero), overhead = Tagged ("Sign", "overHead", Vector3.zero);
		Touch (drive, "OnTriggerEnter", underpass);
		Touch (drive, "OnTriggerEnter", overhead);
		Assert.Equal (1.2f, HudCameraScript.outsideCamHeight);
		Assert.Equal (35f, drive.enginePower);
		Touch (drive, "OnTriggerExit", underpass);
		Touch (drive, "OnTriggerExit", overhead);
		Assert.Equal (2f, HudCameraScript.outsideCamHeight);
		Assert.Equal (30f, drive.enginePower);

		// CrashSound gets the truck's camera and 'crash' clip; the Untagged tree must log nothing,
		// while the 'Hardle' barrier must log both lines.
		CrashSound crash = drive.gameObject.AddComponent<CrashSound> ();
		crash.Main2dCamera = drive.Main2dCamera;
		crash.Crashsound = drive.Crashsound;
		Touch (crash, "OnCollisionEnter", Tagged ("Tree", "Untagged", Vector3.zero));
		Assert.False (Logged ("Handheld.Vibrate"));
		Touch (crash, "OnCollisionEnter", Tagged ("Barrier", "Hardle", Vector3.zero));
		Assert.True (Logged ("Handheld.Vibrate") && Logged ("PlayOneShot: crash"));
	}

	static HudCameraScript Hud (int level)
	{
		// The level pref is set before the scene is built and picks the truck: at level 4 the
		// button test expects driveScript to have moved from Oil to Car.
		PlayerPrefs.SetInt ("level", level);
		GameObject root = Program.Scene ("GamePlay");
		HudCameraScript hud = Make ("Hud Camera", root).AddComponent<HudCameraScript> ();
		hud.HudCamera = root.transform.FindChild ("Main Camera").GetComponent<Camera> ();
		hud.driveScript = hud.Oil = Truck ("Oil", root);
		hud.Car = Truck ("Car", root);
		hud.Truck_oil = hud.Oil.transform.parent.gameObject;
		hud.Truck_car = hud.Car.transform.parent.gameObject;
		// Both drive scripts are disabled, so only the HUD's buttons change the fields the asserts
		// read.
		hud.Oil.enabled = hud.Car.enabled = false;
		hud.hornClip = new AudioClip { name = "horn" };
		Fill (hud);
		root.SetActive (true);
		// One run before returning, so the level's truck has been chosen when the test starts
		// pressing.
		Program.Run (1);
		return hud;
	}

	static void Tap (GameObject button, TouchPhase phase)
	{
		Host.SetTouches (new UnityEngine.Touch { position = Program.ScreenPoint (button), phase = phase });
		Host.Frame ();
		Host.SetTouches ();
	}

	[Fact]
	public void HudButtons_GearThenRaceDriveTheLevelsTruck_ReleaseStops_BrakeAndHorn ()
	{
		HudCameraScript hud = Hud (4);
		DriveScript_OilTAnker car = hud.Car;
		Assert.Same (car, hud.driveScript);
		Tap (hud.gearButton, TouchPhase.Began);
		Tap (hud.gearButton, TouchPhase.Ended);
		Assert.Equal (1f, hud.direction);
		Tap (hud.raceButton, TouchPhase.Began);
		Assert.Equal (1f, car.accelerator);
		Assert.True (car.raceOn);
		Tap (hud.raceButton, TouchPhase.Ended);
		Assert.Equal (0f, car.accelerator);
		Assert.False (car.raceOn);
		Tap (hud.breakButton, TouchPhase.Began);
		Assert.Equal (250f, car.brake);
		Program.Click (hud.hornButton);
		Assert.True (Logged ("PlayOneShot: horn"));
		// From direction 1, each further gear release is expected to step to -1, then 0, then back
		// to 1, so the gear cycles through three values.
		foreach (float direction in new[] { -1f, 0f, 1f }) {
			Tap (hud.gearButton, TouchPhase.Ended);
			Assert.Equal (direction, hud.direction);
		}
	}

	static DriveScript_OilTAnker Wheel (out Rotation_Tanker wheel)
	{
		PlayerPrefs.SetInt ("level", 1);
		GameObject root = Program.Scene ("GamePlay");
		wheel = Make ("Steering", root).AddComponent<Rotation_Tanker> ();
		DriveScript_OilTAnker drive = Truck ("Oil", root);
		wheel.Truck_Oil = drive.transform.parent.gameObject;
		wheel.hcamera = root.transform.FindChild ("Main Camera").GetComponent<Camera> ();
		wheel.texture_steering = wheel.touchRectTexture = new Texture2D { width = 100, height = 100 };
		// The truck's own script is disabled, so its steer field changes only through the steering
		// wheel.
		drive.enabled = false;
		root.SetActive (true);
		return drive;
	}

	[Fact]
	public void SteeringWheel_KeysTurnItWithin270_AndReleasedItReturnsToCentre ()
	{
		Host.SetPlatform (RuntimePlatform.WindowsEditor);
		Rotation_Tanker wheel;
		DriveScript_OilTAnker drive = Wheel (out wheel);
		// Sixty steps of full Horizontal are expected to leave steer in a narrow band just above
		// 27, checked as a range rather than as one value.
		Host.SetAxis ("Horizontal", 1f);
		Program.Run (60);
		Assert.InRange (drive.steer, 27f, 27.8f);
		Host.SetAxis ("Horizontal", 0f);
		// With the axis back at 0, a mouse press and release at (100, 100) followed by 30 steps
		// are expected to bring steer back to exactly 0.
		Host.SetMouse (new Vector3 (100, 100, 0), true);
		Program.Run (1);
		Host.SetMouse (new Vector3 (100, 100, 0), false);
		Program.Run (30);
		Assert.Equal (0f, drive.steer);
	}

	[Fact]
	public void SteeringWheel_OneTouchSwipeInsideTurnsIt_AndItsEndReturnsIt ()
	{
		Rotation_Tanker wheel;
		DriveScript_OilTAnker drive = Wheel (out wheel);
		// One step first, so the wheel is set up before the swipe's first frame.
		Program.Run (1);
		var phase = TouchPhase.Began;
		// Began at (245, 235), then Moved to (245, 285) in the next frame: a 50-unit upward drag
		// inside the wheel, expected to give a negative steer.
		foreach (float y in new[] { 235f, 285f }) {
			Host.SetTouches (new UnityEngine.Touch { position = new Vector2 (245, y), phase = phase });
			Host.Frame ();
			phase = TouchPhase.Moved;
		}
		Assert.True (drive.steer < 0f);
		// The Ended touch is held for one run and then all touches are cleared; five more steps
		// are expected to centre the wheel.
		Host.SetTouches (new UnityEngine.Touch { position = new Vector2 (245, 285), phase = TouchPhase.Ended });
		Program.Run (1);
		Host.SetTouches ();
		Program.Run (5);
		Assert.Equal (0f, drive.steer);
	}

	[Fact]
	public void SteeringAxis_PressMovesTheSharedAxis_HoldingTurnsItFully_ReleaseReturnsAtItsSpeed_RightReverses_DisableRemovesIt ()
	{
		LeftRightSteering steer = Make ("Left", null).AddComponent<LeftRightSteering> ();
		steer.returnToCentreSpeed = 1f;
		// Adding the script is expected to have registered a 'Horizontal' virtual axis, which
		// every LeftRightSteering here shares.
		CrossPlatformInputManager.VirtualAxis axis = CrossPlatformInputManager.VirtualAxisReference ("Horizontal");
		Assert.NotNull (axis);
		Host.Frame (0.1f);
		steer.OnPointerDown (null);
		// A press moves the shared value by 0.3, and the release here is followed by a 0.1 drop: 0
		// goes to 0.3, then 0.2.
		Assert.Equal (0.3f, axis.GetValue, 4);
		steer.OnPointerUp (null);
		Assert.Equal (0.2f, axis.GetValue, 4);
		// ResetAxis with a button named 'Right' reverses this script, so its next press goes from
		// 0.2 down to -0.1, while the second script's press takes it back up by 0.3 to 0.2.
		steer.ResetAxis (Make ("Right", null).AddComponent<Button> ());
		steer.OnPointerDown (null);
		Assert.Equal (-0.1f, axis.GetValue, 4);
		LeftRightSteering other = Make ("Right", null).AddComponent<LeftRightSteering> ();
		other.OnPointerDown (null);
		Assert.Equal (0.2f, axis.GetValue, 4);
		other.OnPointerUp (null);
		// With the reversed script still held and the other released, 20 steps drive the value
		// past -0.9.
		Program.Run (20);
		Assert.True (axis.GetValue < -0.9f);
		steer.OnPointerUp (null);
		// After the last release, 60 steps at returnToCentreSpeed 1 are expected to reach exactly
		// 0.
		Program.Run (60);
		Assert.Equal (0f, axis.GetValue);

		// Disabling the script is expected to remove the axis, so the lookup gives null.
		steer.enabled = false;
		Assert.Null (CrossPlatformInputManager.VirtualAxisReference ("Horizontal"));
	}

	[Fact]
	public void BikeAnimation_SteeringCrossfadesLeftAndRight_IdleAndReverse ()
	{
		BikeAnimationController bike = Make ("Bike", null).AddComponent<BikeAnimationController> ();
		bike.animationComponent = bike.gameObject.AddComponent<Animation> ();
		foreach (string clip in new[] { "DriveLeft", "DriveRight", "Idel", "reverseAnimationClip" })
			bike.animationComponent.AddClip (new AnimationClip { name = clip, length = 10f }, clip);
		// A clip counts as playing once its time has moved past 0; each clip is 10 long, so none
		// runs out within these few steps.
		System.Func<string, bool> playing = clip => bike.animationComponent [clip].time > 0f;
		// Positive Horizontal plays DriveLeft and negative plays DriveRight; two steps after the
		// switch, DriveLeft is expected to have stopped.
		Host.SetAxis ("Horizontal", 1f);
		Program.Run (2);
		Assert.True (playing ("DriveLeft"));
		Host.SetAxis ("Horizontal", -1f);
		Program.Run (2);
		Assert.True (playing ("DriveRight") && !playing ("DriveLeft"));
		// A centred axis is expected to leave the last steering clip playing until idle is asked
		// for.
		Host.SetAxis ("Horizontal", 0f);
		Program.Run (1);
		Assert.True (playing ("DriveRight"));
		bike.animateIdel ();
		Program.Run (1);
		Assert.True (playing ("Idel") && !playing ("DriveRight"));
		bike.animateReverse ();
		Program.Run (1);
		Assert.True (playing ("reverseAnimationClip"));
		// animateSteer (-10, -5) is expected to choose DriveLeft again.
		bike.animateSteer (-10f, -5f);
		Program.Run (1);
		Assert.True (playing ("DriveLeft"));
	}

	static PickDropController Point (string name, GameObject root, int walks)
	{
		PickDropController point = Script<PickDropController> (root);
		point.name = name;
		point.pickDropCount = walks;
		// The drop point is put 20 units along z from the pick point; the prisoner is expected to
		// end there after a walk.
		point.dropPoint.position = point.pickPoint.position + new Vector3 (0, 0, 20);
		// Points start inactive; only the current objective's point is expected on: the first at
		// start, then the next one after each transfer.
		point.gameObject.SetActive (false);
		return point;
	}

	[Fact]
	public void PrisonerTransfer_TheBusAtEachPointWalksThePrisoner_ThenTheNextPoint_AndSuccessAfterTheLast ()
	{
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.SetInt ("UnlockedLevel", 1);
		// rateUsCount 0 keeps this success from being the fourth, which in the replay test brings
		// up the rate-us dialog instead of the level-complete one.
		GameManager.rateUsCount = 0;
		GameObject root = Program.Scene ("GamePlay");
		CanvasHandler canvas = Canvas (root);
		GameManager manager = Script<GameManager> (root);
		PickDropController first = Point ("First", root, 1), last = Point ("Last", root, 2);
		Transform start = Make ("Start", root).transform;
		start.position = new Vector3 (10, 0, 5);
		var data = new GameManager.LevelsData { levelId = 1, playerPosition = start, objectiveData = new GameManager.ObjectiveData {
				objectiveText = "Take the prisoner to the jail", subObjectives = new[] { first.transform, last.transform } } };
		// level1Data is private, so the level's data goes in by reflection before the scene is
		// switched on; levelId 1 matches the 'level' pref.
		typeof(GameManager).GetField ("level1Data", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (manager, data);
		// The bus starts away from both points with a rigidbody, so its move to the point's x and
		// its kinematic flag show the pick-up.
		GameObject bus = Tagged ("Bus", "Bus", new Vector3 (40, 0, 40));
		bus.AddComponent<Rigidbody> ();
		root.SetActive (true);
		Program.Run (1);
		Assert.Equal (new Vector3 (10, 0, 5), manager.playerTruck.transform.position);
		Assert.Equal ("Take the prisoner to the jail", manager.levelObjectiveText.text);
		Assert.True (first.gameObject.activeSelf && !last.gameObject.activeSelf);

		Touch (first, "OnTriggerEnter", bus);
		Assert.Equal (GameManager.GameStates.Stopped, GameManager.gameStatesEnum);
		Assert.True (bus.rigidbody.isKinematic && first.prisoner.activeSelf && first.pickDropCamera.gameObject.activeSelf);
		Assert.Equal (first.transform.position.x, bus.transform.position.x);
		// 260 steps are expected to cover the single walk of the first point, ending with the
		// prisoner at its drop point and the next point switched on.
		Program.Run (260);
		Assert.Equal (first.dropPoint.position, first.prisoner.transform.position);
		Assert.False (first.prisoner.activeSelf || first.gameObject.activeSelf || bus.rigidbody.isKinematic);
		Assert.True (last.gameObject.activeSelf);

		Touch (last, "OnTriggerEnter", bus);
		// Last has two walks: after the first 260 steps the prisoner is out again with no success
		// yet; after another 260 the level completes, timeScale 0 freezes the game and
		// UnlockedLevel rises from 1 to 2.
		Program.Run (260);
		Assert.True (last.prisoner.activeSelf);
		Assert.False (canvas.levelCompleteDialog.activeSelf);
		Program.Run (260);
		Assert.True (canvas.levelCompleteDialog.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void HudCanvas_ShowsAndHidesTheHud_SuccessUnlocksTheNextLevel_NextSavesItAndLoadsGamePlay ()
	{
		PlayerPrefs.SetInt ("level", 3);
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		GameManager.rateUsCount = 0;
		CanvasHandler canvas = Canvas (Program.Scene ("GamePlay"));
		Activate (canvas);
		Program.Run (1);
		Transform hud = canvas.mainCanvas.transform;
		// LoadCancas false is expected to hide the Pause_Btn and AccelBreak children, and true to
		// show Steering and CameraSwitch.
		canvas.LoadCancas (false);
		Assert.False (hud.FindChild ("Pause_Btn").gameObject.activeSelf || hud.FindChild ("AccelBreak").gameObject.activeSelf);
		canvas.LoadCancas (true);
		Assert.True (hud.FindChild ("Steering").gameObject.activeSelf && hud.FindChild ("CameraSwitch").gameObject.activeSelf);

		canvas.LoadDialog ("Success");
		Assert.True (canvas.levelCompleteDialog.activeSelf && GameManager.levelCleared);
		Assert.Equal (0f, Time.timeScale);
		// Level 3 equals the unlocked level 3, so success raises UnlockedLevel to 4; in the replay
		// test level 10 is below the unlocked 11, which stays 11.
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		// Next is expected to close the dialog, set timeScale back to 1, store level 4 and load
		// GamePlay again.
		canvas.NextButtonHandler ();
		Assert.False (canvas.levelCompleteDialog.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void HudCanvas_ReplayKeepsTheUnlock_RateUsOnTheFourthSuccess_FailPause_DashboardAndControlPicker ()
	{
		PlayerPrefs.SetInt ("level", 10);
		PlayerPrefs.SetInt ("UnlockedLevel", 11);
		// rateUsCount 3 makes this the fourth success, which is expected to show RateUsDialog and
		// hold back the level-complete dialog and its Next child until RateUs is pressed.
		GameManager.rateUsCount = 3;
		CanvasHandler canvas = Canvas (Program.Scene ("GamePlay"));
		Activate (canvas);
		Program.Run (1);
		GameObject rateUs = canvas.mainCanvas.transform.FindChild ("RateUsDialog").gameObject;
		canvas.LoadDialog ("Success");
		Assert.Equal (11, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.False (canvas.levelCompleteDialog.activeSelf || canvas.levelCompleteDialog.transform.FindChild ("Next").gameObject.activeSelf);
		Assert.True (rateUs.activeSelf);
		// RateUs stores 1 under 'RateUs', logs the store link and then shows the level-complete
		// dialog.
		canvas.RateUs (Make ("RateUs", null).AddComponent<Button> ());
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.True (canvas.levelCompleteDialog.activeSelf && !rateUs.activeSelf && Logged ("OpenURL: market://details"));
		// Fail and Pause can both be shown at once, and HideDialog closes only the named one.
		canvas.LoadDialog ("Fail");
		canvas.LoadDialog ("Pause");
		Assert.True (canvas.levelFailedDialog.activeSelf && canvas.levelPauseDialog.activeSelf);
		canvas.HideDialog ("Pause");
		Assert.False (canvas.levelPauseDialog.activeSelf);

		// SwitchCamera is expected to turn on the dashboard camera and hide the player's Body.
		canvas.SwitchCamera ();
		Assert.True (canvas.dashbordCamera.gameObject.activeSelf);
		Assert.False (canvas.player.transform.FindChild ("Body").gameObject.activeSelf);
		Transform steering = canvas.steeringControlls.transform;
		// SwitchControlls acts on the name of the button passed: 'Controlls' opens the picker with
		// both steering kinds hidden, and 'Tap' closes it and shows LeftRight.
		canvas.SwitchControlls (Make ("Controlls", null).AddComponent<Button> ());
		Assert.True (canvas.controllsDialog.activeSelf);
		Assert.False (steering.FindChild ("Circular").gameObject.activeSelf || steering.FindChild ("LeftRight").gameObject.activeSelf);
		canvas.SwitchControlls (Make ("Tap", null).AddComponent<Button> ());
		Assert.False (canvas.controllsDialog.activeSelf);
		Assert.True (steering.FindChild ("LeftRight").gameObject.activeSelf);
	}

	[Fact]
	public void HudCanvas_LowHealthSwitchesToTheChaseOnFoot_AndACaptureBringsTheTruckBack ()
	{
		// The gangster state is static, so it is set to Running first, whatever other tests left
		// in it.
		NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Running;
		CanvasHandler canvas = Canvas (Program.Scene ("GamePlay"));
		// The prisoner is expected to appear at prisonerSource, so its x of 7 shows where it came
		// from.
		canvas.prisonerSource.position = new Vector3 (7, 0, 9);
		Activate (canvas);
		Program.Run (1);
		// Dropping playerHealthVal to 10 and one step are expected to swap the truck for the
		// on-foot chase, with the game Paused while the escaped dialog shows.
		canvas.playerHealthVal = 10f;
		Program.Run (1);
		Assert.True (canvas.prisonerEscapedDialog.activeSelf && canvas.prisoner.activeSelf && canvas.playerReletiveControll.activeSelf);
		Assert.False (canvas.prcJoystick.activeSelf || canvas.player.activeSelf || canvas.truckCamera.activeSelf || canvas.gangster.activeSelf);
		Assert.Equal (7f, canvas.prisoner.transform.position.x);
		Assert.Equal (GameManager.GameStates.Paused, GameManager.gameStatesEnum);
		// After 251 steps the pause is over: the game is back in progress and the joystick is
		// shown.
		Program.Run (251);
		Assert.Equal (GameManager.GameStates.InProgress, GameManager.gameStatesEnum);
		Assert.True (canvas.prcJoystick.activeSelf);

		// Setting the shared state to Chased makes the next step capture the prisoner.
		NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Chased;
		Program.Run (1);
		Assert.Equal (NavMashAgentScript.GangsterStates.Captured, NavMashAgentScript.gangsterStatesEnum);
		// Instantiate names its copies with '(Clone)', so the bound prisoner is found as a copy of
		// an object named bowdPrisonerPF.
		GameObject bound = GameObject.Find ("bowdPrisonerPF(Clone)");
		Assert.Equal (98.85f, bound.transform.position.y, 2);
		Assert.False (canvas.prisoner.activeSelf);
		// Within 101 steps the bound prisoner is hidden, the state is back to Running and the
		// truck and its camera return.
		Program.Run (101);
		Assert.False (bound.activeSelf);
		Assert.Equal (NavMashAgentScript.GangsterStates.Running, NavMashAgentScript.gangsterStatesEnum);
		Assert.True (canvas.player.activeSelf && canvas.truckCamera.activeSelf);
	}

	[Fact]
	public void Chase_PolicemenChaseAndHitThePlayer_AStoppedPlayerBlocksTheGangster_WhoIsCaughtNearThePlayer ()
	{
		// The static game and gangster states are reset first, since other tests leave them
		// changed.
		GameManager.levelCleared = false;
		GameManager.gameStatesEnum = GameManager.GameStates.Start;
		NavMashAgentScript.gangsterStatesEnum = NavMashAgentScript.GangsterStates.Running;
		GameObject root = Program.Scene ("GamePlay");
		CanvasHandler canvas = Canvas (root);
		Make ("Gun", root).tag = "Gun";
		GameObject player = Make ("Player", root);
		NavMashAgentScript police = Make ("Police", root).AddComponent<NavMashAgentScript> ();
		police.gameObject.AddComponent<NavMeshAgent> ();
		police.target = player.transform;
		// Starting 50 units away, the police are expected to chase with the agent on and its
		// destination at the player.
		police.transform.position = new Vector3 (50, 0, 0);
		root.SetActive (true);
		Program.Run (1);
		NavMeshAgent agent = police.GetComponent<NavMeshAgent> ();
		Assert.True (agent.enabled);
		Assert.Equal (player.transform.position, agent.destination);
		// At 5 units the agent is switched off and one hit takes 0.2 from playerHealthVal; 251
		// more steps still leave 99.8, so there is no second hit, and the gangster state becomes
		// Blocked.
		police.transform.position = new Vector3 (5, 0, 0);
		Program.Run (1);
		Assert.False (agent.enabled);
		Assert.Equal (99.8f, canvas.playerHealthVal, 3);
		Program.Run (251);
		Assert.Equal (99.8f, canvas.playerHealthVal, 3);
		Assert.Equal (NavMashAgentScript.GangsterStates.Blocked, NavMashAgentScript.gangsterStatesEnum);
		// With the game Stopped, 260 steps are expected to destroy the 'Gun' object;
		// GameObject.Find skips destroyed objects, so it gives null.
		GameManager.gameStatesEnum = GameManager.GameStates.Stopped;
		Program.Run (260);
		Assert.Null (GameObject.Find ("Gun"));

		NavMashAgentScript gangster = Make ("Gangster", null).AddComponent<NavMashAgentScript> ();
		gangster.gameObject.AddComponent<NavMeshAgent> ();
		gangster.gameObject.AddComponent<Animation> ();
		gangster.isGangster = true;
		gangster.target = player.transform;
		gangster.player = player;
		// The gangster starts 1 unit from the player, which is expected to count as caught: the
		// state becomes Chased and isGangster is cleared.
		gangster.transform.position = new Vector3 (1, 0, 0);
		Program.Run (1);
		Assert.Equal (NavMashAgentScript.GangsterStates.Chased, NavMashAgentScript.gangsterStatesEnum);
		Assert.False (gangster.isGangster);
		// A further step with the caught gangster must not log an exception; the coroutine runner
		// in the UnityEngine stubs logs a failing coroutine as 'Exception: '.
		Program.Run (1);
		Assert.False (Logged ("Exception"));
	}

	PickDropManager Stop (string stopName, GameObject tram)
	{
		// Each call builds a new Tram scene; the doors are found later by the name 'door'.
		GameObject root = Program.Scene ("Tram");
		foreach (string name in new[] { "door", "door2" }) {
			Animation door = Make (name, root).AddComponent<Animation> ();
			door.AddClip (new AnimationClip { name = "open", length = 1f }, "open");
			// The doors do not play on their own, so a playing 'door' shows the stop opened it.
			door.playAutomatically = false;
		}
		// The HUD is found by its 'canvas' tag and is expected to be gone after a failed exit.
		Make ("HUD", root).tag = "canvas";
		PickDropManager stop = Make (stopName, root).AddComponent<PickDropManager> ();
		// The Marker child is expected to be gone once the tram has stopped inside.
		Make ("Marker", stop.gameObject);
		stop.Tram = tram;
		GameObject passenger = Make ("Passenger", root);
		passenger.AddComponent<hoMove> ().enabled = false;
		// The passenger starts inactive with its hoMove off; stopping is expected to switch both
		// on, and the second OnTriggerStay to hide it again.
		passenger.SetActive (false);
		stop.childs = new[] { passenger };
		stop.ObjectiveText = "Stop at the station";
		Fill (stop);
		stop.Slider_Obj.AddComponent<Slider> ();
		stop.ObjectiveStrip.AddComponent<Animation> ();
		// The TextMesh under the strip shows the objective text, and after a failed exit the
		// missed-objective text.
		Make ("Text", stop.ObjectiveStrip).AddComponent<TextMesh> ();
		stop.NewCam.SetActive (false);
		root.SetActive (true);
		// One step, so the stop has shown its objective text before the test reads it.
		Program.Run (1);
		return stop;
	}

	static GameObject Tram ()
	{
		GameObject tram = Tagged ("Tram", "tram", Vector3.zero);
		// hoMove speed 5 lets the failure test tell whether the tram was halted.
		tram.AddComponent<hoMove> ().speed = 5f;
		return tram;
	}

	[Fact]
	public void TramStop_StoppingInsidePlaysDoorsAndPassengers_ThenTheNextStop ()
	{
		GameObject tram = Tram ();
		PickDropManager stop = Stop ("Stop", tram);
		Assert.Equal ("Stop at the station", stop.ObjectiveStrip.GetComponentInChildren<TextMesh> ().text);
		Assert.False (stop.PreviousObjective.activeSelf);
		// The first OnTriggerStay opens the doors and starts the passenger; the second, 151 steps
		// later, finishes the stop.
		Touch (stop, "OnTriggerStay", tram);
		Assert.True (GameObject.Find ("door").animation.isPlaying && stop.childs [0].activeSelf && stop.childs [0].GetComponent<hoMove> ().enabled);
		Assert.True (stop.NewCam.activeSelf);
		Assert.False (stop.OldCam.activeSelf || stop.Slider_Obj.activeSelf || GameObject.Find ("Marker") != null);
		Program.Run (151);
		Touch (stop, "OnTriggerStay", tram);
		Assert.True (stop.Slider_Obj.activeSelf && stop.OldCam.activeSelf && stop.NextObjective.activeSelf);
		Assert.False (stop.NewCam.activeSelf || stop.childs [0].activeSelf);
		// The stop is expected to have set the tram's hoMove speed to 0.
		Assert.Equal (0f, tram.GetComponent<hoMove> ().speed);
		// Leaving after a completed stop is expected not to write the failed levelState seen in
		// the next test.
		Touch (stop, "OnTriggerExit", tram);
		Assert.Equal ("", PlayerPrefs.GetString ("levelState"));
	}

	[Fact]
	public void TramStop_TheLastStopCompletes_AMovingTramIsNotStopped_AndLeavingWithoutStoppingFails ()
	{
		GameObject tram = Tram ();
		PickDropManager stop = Stop ("PickPoint", tram);
		// Named PickPoint and given no NextObjective, this stop is expected to be the last one and
		// to end the level.
		stop.NextObjective = null;
		// The slider value decides whether the tram counts as moving: at 0.5 the stay changes
		// nothing and the old camera stays on; at 0 the stop goes ahead.
		stop.Slider_Obj.GetComponent<Slider> ().value = 0.5f;
		Touch (stop, "OnTriggerStay", tram);
		Assert.True (stop.OldCam.activeSelf);
		stop.Slider_Obj.GetComponent<Slider> ().value = 0f;
		Touch (stop, "OnTriggerStay", tram);
		// 151 steps are not yet enough to load a scene; 120 more save 'completed' and load
		// GameOver.
		Program.Run (151);
		Assert.Null (Application.loadedLevelName);
		Program.Run (120);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		Assert.Equal ("GameOver", Application.loadedLevelName);

		// The failure half starts over after Host.Reset with a new tram and a stop named Stop.
		Host.Reset ();
		tram = Tram ();
		stop = Stop ("Stop", tram);
		// Leaving without stopping is expected to save the failure state, show the missed text and
		// remove the 'canvas'-tagged HUD.
		Touch (stop, "OnTriggerExit", tram);
		Assert.Equal ("falied", PlayerPrefs.GetString ("levelState"));
		Assert.Equal ("You Missed Objective!!!", stop.ObjectiveStrip.GetComponentInChildren<TextMesh> ().text);
		Assert.Null (GameObject.FindWithTag ("canvas"));
		// The tram keeps its position over 201 steps despite hoMove speed 5, which shows the
		// failure halted it before GameOver loads.
		Vector3 at = tram.transform.position;
		Program.Run (201);
		Assert.Equal (at, tram.transform.position);
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void Traffic_StopsWhileTouchingTheSnowTruck_GoesOnAfter_AndItsRaySeesTheTruckAhead ()
	{
		TraficRay car = Make ("Car", null).AddComponent<TraficRay> ();
		// The truck is 0.2 off the car's axis; at z 2 the ray from the car at the origin is
		// expected to see it and at z 8 not, so the ray's reach lies between the two.
		GameObject truck = Tagged ("Truck", "SnowTruck", new Vector3 (0.2f, 0, 2));
		Assert.True (car.CheckRaycasting ());
		truck.transform.position = new Vector3 (0.2f, 0, 8);
		Assert.False (car.CheckRaycasting ());

		car.gameObject.AddComponent<hoMove> ().speed = 10f;
		// While touching the snow truck the car does not move along z over five steps; after the
		// contact ends, five steps at hoMove speed 10 carry it 1 unit.
		Touch (car, "OnCollisionEnter", truck);
		Program.Run (5);
		Assert.Equal (0f, car.transform.position.z);
		Touch (car, "OnCollisionExit", truck);
		Program.Run (5);
		Assert.Equal (1f, car.transform.position.z, 3);
	}

	[Fact]
	public void AnimationChecker_HandsOnToTheNextObjectiveOnceTheAnimationEnds_Once ()
	{
		GameObject box = Make ("Box", Program.Scene ("Level"));
		GameObject animated = Make ("Animated", box);
		// A Drop clip of length 1, which the checker waits on before handing over.
		animated.AddComponent<Animation> ().AddClip (new AnimationClip { name = "Drop", length = 1f }, "Drop");
		AnimationChecker checker = animated.AddComponent<AnimationChecker> ();
		checker.NextObjective = Make ("Next", null);
		checker.NextObjective.SetActive (false);
		Activate (checker);
		// The clip is expected to be unfinished after 40 steps and finished by 60, when
		// NextObjective is shown and the parent Box is switched off.
		Program.Run (40);
		Assert.False (checker.NextObjective.activeSelf);
		Program.Run (20);
		Assert.True (checker.NextObjective.activeSelf);
		Assert.False (box.activeSelf);
		// Turning Box back on and running 60 more steps must not show NextObjective again, because
		// the hand-off happens only once.
		checker.NextObjective.SetActive (false);
		box.SetActive (true);
		Program.Run (60);
		Assert.False (checker.NextObjective.activeSelf);
	}

	[Fact]
	public void AnimationHandOffs_FlagTowSwapTyresBroadcastDoorAndDestroy ()
	{
		GameObject root = Program.Scene ("Level");
		GameObject flugBox = Make ("FlugBox", root), flug = Make ("Flug", root);
		FlugAnimationChek flugCheck = Make ("Plane", flugBox).AddComponent<FlugAnimationChek> ();
		// The plane's Animation has no clips; one step is expected to switch flug on and hide the
		// plane's parent FlugBox.
		flugCheck.gameObject.AddComponent<Animation> ();
		flugCheck.flug = flug;
		flug.SetActive (false);
		PlayAnimations play = Script<PlayAnimations> (root);
		play.Next_AnimationObjective.SetActive (false);
		play.RenderingObject.GetComponent<SpriteRenderer> ().enabled = false;
		SecondTowAnimation swap = Script<SecondTowAnimation> (root);
		// ObjectTag matches the tag of the truck later sent into the trigger.
		swap.ObjectTag = "SnowTruck";
		swap.gameObject.AddComponent<BoxCollider> ();
		swap.NextTruck_Tow.SetActive (false);
		TowAnimationRotateTyres tyre = Make ("Tyre", root).AddComponent<TowAnimationRotateTyres> ();
		BroadCast broadcast = Script<BroadCast> (root);
		broadcast.OilTruck.SetActive (false);
		DoorAnimation door = Make ("Door", root).AddComponent<DoorAnimation> ();
		door.gameObject.AddComponent<Animation> ().AddClip (new AnimationClip { name = "Open", length = 1f }, "Open");
		// The door does not play by itself, so a playing door after the PlayAnimation message
		// shows the message reached it.
		door.animation.playAutomatically = false;
		destroy gone = Make ("Smoke", root).AddComponent<destroy> ();
		root.SetActive (true);
		Program.Run (1);
		Assert.True (flug.activeSelf && !flugBox.activeSelf);
		Assert.True (play.Next_AnimationObjective.activeSelf && play.RenderingObject.GetComponent<SpriteRenderer> ().enabled);

		Touch (swap, "OnTriggerEnter", Tagged ("Truck", "SnowTruck", Vector3.zero));
		// These go through SendMessage, so each behaviour's method is found by name.
		broadcast.SendMessage ("PlayOilAnimation");
		door.SendMessage ("PlayAnimation");
		Assert.True (broadcast.OilTruck.activeSelf && door.animation.isPlaying);
		// 151 steps after the trigger the tow swap is done: the collider is off, the previous
		// truck and towed object are hidden and the next ones are shown.
		Program.Run (151);
		Assert.False (swap.GetComponent<BoxCollider> ().enabled || swap.PreviousTruck_Tow.activeSelf || swap.Previous_Towing_Object.activeSelf);
		Assert.True (swap.NextTruck_Tow.activeSelf && swap.NextTowing_Object.activeSelf);
		// The tyre is expected to be turning soon after start and to have stopped 150 steps later,
		// each time compared two steps apart.
		Quaternion turned = tyre.transform.localRotation;
		Program.Run (2);
		Assert.NotEqual (turned, tyre.transform.localRotation);
		Program.Run (150);
		turned = tyre.transform.localRotation;
		Program.Run (2);
		Assert.Equal (turned, tyre.transform.localRotation);
		// After 50 more steps, 356 in all, the destroy behaviour is expected to be gone; == null
		// holds for a destroyed object even though the reference is still set.
		Program.Run (50);
		Assert.True (gone == null);
	}

	[Fact]
	public void ButtonSprite_CameraTargetTurn_HookPickUp ()
	{
		GameObject root = Program.Scene ("GamePlay");
		BtnScript button = Program.Button ("Start", root, 100, 100).AddComponent<BtnScript> ();
		button.gameObject.AddComponent<SpriteRenderer> ();
		button.normalBtnSprite = new Sprite { name = "normal" };
		button.pressBtnSprite = new Sprite { name = "pressed" };
		RotateCameraTarget turn = Script<RotateCameraTarget> (root);
		turn.transform.position = new Vector3 (300, 300, 50);
		turn.rotateAngle = 30f;
		turn.tags = new[] { "Bridge" };
		turn.names = new string[0];
		// The ground is 10 units straight below the camera target; while its tag is in tags the
		// target is expected to turn to a yaw of 30, and after the retag to Road back to facing
		// +z.
		GameObject ground = Tagged ("Ground", "Bridge", new Vector3 (300, 290, 50));
		root.SetActive (true);
		// Two steps with the mouse held at the button show the pressed sprite, and one step after
		// release shows the normal one.
		Host.SetMouse (Program.ScreenPoint (button.gameObject), true);
		Program.Run (2);
		Assert.Equal ("pressed", button.GetComponent<SpriteRenderer> ().sprite.name);
		Host.SetMouse (Vector3.zero, false);
		Program.Run (1);
		Assert.Equal ("normal", button.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (30f, turn.cameraTarget.eulerAngles.y, 2);
		ground.tag = "Road";
		Program.Run (2);
		Assert.Equal (1f, turn.cameraTarget.forward.z, 4);

		GameObject hookHolder = Make ("HookHolder", null), hook = Tagged ("Hook", "hook", Vector3.zero);
		// The hook is put under HookHolder; on the trigger the magnet is expected to end up under
		// HookHolder's parent.
		hook.transform.parent = hookHolder.transform;
		HookCollision pickUp = Make ("Magnet", Make ("Crane", null)).AddComponent<HookCollision> ();
		Touch (pickUp, "OnTriggerEnter", hook);
		Assert.Same (pickUp.transform.parent, hookHolder.transform.parent);

		Transform ancestor = Make ("Truck", null).transform;
		ancestor.gameObject.AddComponent<DriveScript_OilTAnker> ().enabled = false;
		// Part0 to Part3 are chained under Truck, so Truck, the only holder of a
		// DriveScript_OilTAnker, is TruckHook's fifth ancestor.
		for (int i = 0; i < 4; i++)
			ancestor = Make ("Part" + i, ancestor.gameObject).transform;
		GameObject truckHook = Make ("TruckHook", ancestor.gameObject);
		truckHook.tag = "hook";
		// The barrel's trigger with that hook is expected to log the hit line and not the miss
		// line, showing that the script found the truck through those levels.
		Touch (Make ("Barrel", null).AddComponent<HookCollisionScript> (), "OnTriggerEnter", truckHook);
		Assert.True (Logged ("============================ Colided"));
		Assert.False (Logged ("NOT ColLided"));
	}

	[Fact]
	public void ScreenMaths_ScaleTheReferenceLayoutToTheScreen ()
	{
		// At 1920 by 1080 the asserted values fit a 960 by 640 reference layout: x scales by 2
		// (480 to 960, 100 to 200) and y by 1.6875 (320 to 540, 100 to 168.75).
		Host.SetScreen (1920, 1080);
		Assert.Equal (960f, Utils.getX (480f));
		Assert.Equal (540f, Utils.getY (320f));
		Assert.Equal (200f, Utils.percX (100f), 3);
		Assert.Equal (168.75f, Utils.percY (100f), 3);
		// Object sizes scale by the screen's aspect over the reference's: (1920 / 1080) / (960 /
		// 640) is about 1.1852, so 1 gives 1.1852, a scale of 3 gives 3.5556 and a scale of 2
		// gives 2.3704.
		Assert.Equal (1.1852f, Utils.getVector3 (new Vector3 (1, 2, 3)).x, 3);
		Transform bar = new GameObject ("Bar").transform;
		bar.localScale = new Vector3 (3, 2, 1);
		bar.localPosition = new Vector3 (3, 4, 5);
		Assert.Equal (3.5556f, Utils.getMultiObjectX (bar), 3);
		Assert.Equal (2.3704f, Utils.getMultiObjectY (bar), 3);
		Assert.Equal (3.5556f, Utils.getMultiObjPosX (3f), 3);
		// makeMultiresObject is expected to scale the x of both localScale and localPosition by
		// that factor and to leave the y scale at 2.
		Utils.makeMultiresObject (bar);
		Assert.Equal (3.5556f, bar.localScale.x, 3);
		Assert.Equal (2f, bar.localScale.y);
		Assert.Equal (3.5556f, bar.localPosition.x, 3);
		// At 960 by 640 the aspect matches the reference, so the factor is 1 and the y scale of 2
		// comes back unchanged.
		Host.SetScreen (960, 640);
		Assert.Equal (2f, Utils.getMultiObjectY (bar), 3);
	}

	[Fact]
	public void HoldersAndDebugRays_BuildAndRun_TheRayTestTurnsToItsTarget_GroundIsLogged ()
	{
		GameObject root = Program.Scene ("GamePlay");
		// Each of these behaviours is added by Type to an object named after the type; the test
		// only expects the scene to run without logging an exception.
		foreach (System.Type empty in new[] { typeof(box), typeof(GunFiring), typeof(HookScript), typeof(NewBehaviourScript), typeof(ObjectivesController),
			typeof(LevelScrollHandler), typeof(ShowObjectiveStrip), typeof(SetArrowTarget), typeof(Arrow), typeof(LevelsController) })
			Make (empty.Name, root).AddComponent (empty);
		Script<CameraRotation> (root);
		RayCastTest look = Make ("RayCastTest", root).AddComponent<RayCastTest> ();
		look.transform.position = new Vector3 (0, 0, 100);
		look.cameraTarget = Make ("Target", null).transform;
		// The target is 10 units along +x from the ray test at the same height and depth, so after
		// turning to it forward is (1, 0, 0).
		look.cameraTarget.position = new Vector3 (10, 0, 100);
		PlainerDetection ground = Make ("Plainer", root).AddComponent<PlainerDetection> ();
		ground.transform.position = new Vector3 (0, 500, 200);
		// The Snow object sits 10 units below the ground detector, and the log is expected to name
		// it as hit.
		Tagged ("Snow", "Untagged", new Vector3 (0, 490, 200));
		root.SetActive (true);
		Program.Run (2);
		Assert.Equal (1f, look.transform.forward.x, 4);
		Assert.True (Logged ("Hit object: Snow"));
		Assert.False (Logged ("Exception"));
	}
}
