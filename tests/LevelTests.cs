/*
 * Drives the game's level scripts through small built scenes and checks what they change: active
 * objects, HUD texts, PlayerPrefs values, loaded scene names and the completion events collected
 * in the inherited completed list. Each test builds its objects with the base class helpers and
 * activates the root so the scripts start. It then advances time with Program.Run or Host.Frame.
 * Input arrives either as physics messages sent through Touch or as mouse input through Press and
 * Program.Click. The static helpers Animated, PickPoint and Crane assemble the child objects that
 * particular scripts expect to find.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J10–J21: level flow, timer, objectives, crane, towing, cameras and pedals.
public class LevelTests : SceneTest
{
	/// <summary>
	/// Adds an Animation with one clip under the given name, so scripts that read or play that clip
	/// by name find it. The length sets the clip's duration, for example 10 for each crane part.
	/// </summary>
	static GameObject Animated (string name, GameObject parent, string clip, float length)
	{
		GameObject go = Make (name, parent);
		go.AddComponent<Animation> ().AddClip (new AnimationClip { name = clip, length = length }, clip);
		return go;
	}

	/// <summary>
	/// Moves the mouse to the object's screen point plus an offset, with the button held or
	/// released, then steps one frame so UI scripts see the change. Pressing at zero offset and
	/// then at a large offset models a drag.
	/// </summary>
	static void Press (GameObject go, Vector3 offset, bool held)
	{
		Host.SetMouse (Program.ScreenPoint (go) + offset, held);
		Host.Frame ();
	}

	/// <summary>
	/// Picking level 3 on the selection screen must show only that level's root and start its
	/// timer; 3:19 is 199 seconds. Reaching PickPoint and then Destination, the last objective,
	/// stores "completed" and removes the timer. GameOver is loaded only during the second, shorter
	/// run.
	/// </summary>
	[Fact]
	public void LevelFlow_ThePickedLevelIsActivatedAndTimed_ItsLastObjectiveLoadsGameOverASecondLater ()
	{
		Host.SceneBuilder = Program.Build;
		// With three levels unlocked, the two Next clicks are expected to step the selection to
		// level 3.
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Program.Build ("Level Selection");
		Program.Run (1);
		Program.Click (GameObject.Find ("Next"));
		Program.Click (GameObject.Find ("Next"));
		Program.Click (GameObject.Find ("Drive"));
		Program.Run (1);
		Assert.NotNull (GameObject.Find ("Level 3"));
		Assert.Null (GameObject.Find ("Level 1"));
		Assert.StartsWith ("3:19", GameObject.Find ("Timer").GetComponent<Text> ().text);

		GameObject truck = GameObject.Find ("Truck");
		Touch (GameObject.Find ("PickPoint").transform, "OnTriggerEnter", truck);
		Program.Run (1);
		Touch (GameObject.Find ("Destination").transform, "OnTriggerEnter", truck);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		Assert.Null (GameObject.Find ("Timer"));
		Program.Run (45);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Program.Run (10);
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	/// <summary>
	/// In level 2, PickPoint is not the last objective. So after 60 runs levelState is still empty
	/// and no scene has been loaded, and only the levelFailed call writes "falied" and loads
	/// GameOver.
	/// </summary>
	[Fact]
	public void LevelFlow_AnObjectiveThatIsNotLastDoesNotCompleteTheLevel_FailureLoadsGameOver_LevelsManagerShowsTheSavedLevel ()
	{
		PlayerPrefs.SetInt ("level", 2);
		Program.Build ("GamePlay");
		Program.Run (1);
		Touch (GameObject.Find ("PickPoint").transform, "OnTriggerEnter", GameObject.Find ("Truck"));
		Program.Run (60);
		Assert.Equal ("", PlayerPrefs.GetString ("levelState"));
		Assert.Null (Application.loadedLevelName);
		Find<LevelManager> ().levelFailed (null);
		Assert.Equal ("falied", PlayerPrefs.GetString ("levelState"));
		Assert.Equal ("GameOver", Application.loadedLevelName);

		// The second part starts from a fresh host. LevelsManager must show only the saved level's
		// root among its three, and level 2 maps to index 1. It must also log the banner hide
		// message.
		Host.Reset ();
		PlayerPrefs.SetInt ("level", 2);
		LevelsManager levels = Script<LevelsManager> ();
		levels.LevelNo = new[] { Make ("One", levels.gameObject), Make ("Two", levels.gameObject), Make ("Three", levels.gameObject) };
		Activate (levels);
		Program.Run (1);
		Assert.False (levels.LevelNo [0].activeSelf || levels.LevelNo [2].activeSelf);
		Assert.True (levels.LevelNo [1].activeSelf);
		Assert.True (Logged ("Ads: hide banner True"));
	}

	/// <summary>
	/// Level 2 stores 150 seconds in "Time", and after the first run the text shows 2:29, which is
	/// 149 seconds.
	/// </summary>
	[Fact]
	public void LevelTime_CountsTheLevelsTimeDown_AndFailsTheLevelAtZero ()
	{
		PlayerPrefs.SetInt ("level", 2);
		Program.Build ("GamePlay");
		Program.Run (1);
		Text timer = GameObject.Find ("Timer").GetComponent<Text> ();
		Assert.Equal ("2:29", timer.text);
		Assert.Equal (150, PlayerPrefs.GetInt ("Time"));
		// Another 140 seconds in one frame leave 149 − 140 = 9, shown without minutes, and nothing
		// has been loaded yet.
		Host.Frame (140f);
		Assert.Equal ("9", timer.text);
		Assert.Null (Application.loadedLevelName);
		// Ten more seconds pass zero, which fails the level the same way the levelFailed call
		// does.
		Host.Frame (10f);
		Assert.Equal ("falied", PlayerPrefs.GetString ("levelState"));
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void ObjectiveStrip_ShowsTheLevelsTask_ThenEachCompletedObjectivesText_PlayingTheStripButForTheLast ()
	{
		PlayerPrefs.SetInt ("level", 4);
		Program.Build ("GamePlay");
		Program.Run (1);
		ObjectiveStrip strip = Find<ObjectiveStrip> ();
		Assert.Equal ("Objective: Tow Aeroplane at Destination", strip.textMesh.text);
		GameObject truck = GameObject.Find ("Truck");
		Touch (GameObject.Find ("PickPoint").transform, "OnTriggerEnter", truck);
		// Completing an objective that is not the last swaps in its text at once and plays the
		// strip animation, which has stopped 110 runs later.
		Assert.Equal ("Tow the car to the destination", strip.textMesh.text);
		Assert.True (strip.animation.isPlaying);
		Program.Run (110);
		Assert.False (strip.animation.isPlaying);
		// The last objective's text is shown without playing the strip.
		Touch (GameObject.Find ("Destination").transform, "OnTriggerEnter", truck);
		Assert.Equal ("Level complete", strip.textMesh.text);
		Assert.False (strip.animation.isPlaying);
	}

	/// <summary>
	/// Builds what PickPointObjective works on: a trigger box, an IceModel with two ice children, a
	/// Marker, an Arrow, the tag a vehicle needs to complete it, and the object to turn on next.
	/// </summary>
	static PickPointObjective PickPoint (GameObject root, GameObject next)
	{
		GameObject point = Make ("PickPoint", root);
		point.AddComponent<BoxCollider> ();
		GameObject ice = Make ("IceModel", point);
		Make ("Ice1", ice);
		Make ("Ice2", ice);
		Make ("Marker", point);
		Make ("Arrow", point);
		PickPointObjective objective = point.AddComponent<PickPointObjective> ();
		objective.ObjectTag = "SnowTruck";
		objective.next = next;
		return objective;
	}

	/// <summary>
	/// While the pick point is pending, stipHidden shows the ice help. Once the pick point
	/// completes with the crane as its next object, stipHidden shows the crane help instead, and
	/// does so only once.
	/// </summary>
	[Fact]
	public void ObjectiveStrip_APickPointFollowedByACrane_QueuesTheCraneHelpThatStipHiddenShowsOnce ()
	{
		ObjectiveStrip strip = Script<ObjectiveStrip> ();
		strip.gameObject.AddComponent<Animation> ();
		GameObject crane = Make ("Crane", strip.gameObject);
		crane.AddComponent<CraneObjective> ();
		crane.SetActive (false);
		PickPointObjective point = PickPoint (strip.gameObject, crane);
		// Starts hidden so the test can tell whether stipHidden turned it on.
		strip.craneHelp.SetActive (false);
		Activate (strip);
		Program.Run (1);
		strip.stipHidden ();
		Assert.True (strip.iceHelp.activeSelf && !strip.craneHelp.activeSelf);

		Touch (point, "OnTriggerEnter", Tagged ("Truck", "SnowTruck", Vector3.zero));
		strip.stipHidden ();
		Assert.True (strip.craneHelp.activeSelf);
		Assert.False (strip.iceHelp.activeSelf);
		// Hidden by hand to check that a later stipHidden call does not show it again.
		strip.craneHelp.SetActive (false);
		strip.stipHidden ();
		Assert.False (strip.craneHelp.activeSelf);
	}

	/// <summary>
	/// A vehicle without the SnowTruck tag leaves the trigger enabled and raises no completion.
	/// </summary>
	[Fact]
	public void PickPoint_TheTaggedVehicleCompletesItAndTurnsOnTheNext_AnyOtherDoesNothing ()
	{
		GameObject root = Program.Scene ("Level");
		GameObject next = Make ("Next", root);
		next.SetActive (false);
		PickPointObjective point = PickPoint (root, next);
		root.SetActive (true);
		Program.Run (1);
		Touch (point, "OnTriggerEnter", Tagged ("Car", "Untagged", Vector3.zero));
		Assert.False (next.activeSelf);
		Assert.Empty (completed);
		Assert.True (point.GetComponent<BoxCollider> ().enabled);

		// The tagged truck completes the point exactly once. It also turns on next, disables the
		// trigger so it cannot fire again, and removes the ice and arrow at once.
		Touch (point, "OnTriggerEnter", Tagged ("Truck", "SnowTruck", Vector3.zero));
		Assert.Equal (new[] { point.gameObject }, completed);
		Assert.True (next.activeSelf);
		Assert.False (point.GetComponent<BoxCollider> ().enabled);
		Assert.Null (GameObject.Find ("Ice1") ?? GameObject.Find ("Ice2"));
		Assert.False (GameObject.Find ("Arrow") != null);
		// The marker is gone only after a further run.
		Program.Run (1);
		Assert.Null (GameObject.Find ("Marker"));
	}

	/// <summary>
	/// RemoveIceObjective starts at 2 blocks. Each object tagged "block" that enters its trigger
	/// lowers the count and is destroyed, while the truck is ignored.
	/// </summary>
	[Fact]
	public void RemoveIce_CountsTaggedBlocksDown_DestroyingEach_AndCompletesAtZero ()
	{
		GameObject root = Program.Scene ("Level");
		GameObject next = Make ("Next", root);
		next.SetActive (false);
		RemoveIceObjective ice = Make ("RemoveIce", root).AddComponent<RemoveIceObjective> ();
		ice.gameObject.AddComponent<BoxCollider> ();
		Make ("Ice", Make ("IceModel", ice.gameObject));
		ice.NumberOFBlockToRemove = 2;
		ice.next = next;
		root.SetActive (true);
		GameObject block = Tagged ("Block1", "block", Vector3.zero);
		Touch (ice, "OnTriggerEnter", block);
		Touch (ice, "OnTriggerEnter", Tagged ("Truck", "SnowTruck", Vector3.zero));
		Program.Run (1);
		// Unity's overloaded == reports a destroyed object as null, which is how the test sees the
		// block gone after the run.
		Assert.True (block == null);
		Assert.Equal (1, ice.NumberOFBlockToRemove);
		Assert.Empty (completed);
		Assert.False (next.activeSelf);

		// The second block takes the count from 1 to 0. That completes the objective, turns on
		// next, disables the trigger and removes the ice model's child.
		Touch (ice, "OnTriggerEnter", Tagged ("Block2", "block", Vector3.zero));
		Assert.Equal (new[] { ice.gameObject }, completed);
		Assert.True (next.activeSelf);
		Assert.False (ice.GetComponent<BoxCollider> ().enabled);
		Assert.Null (GameObject.Find ("Ice"));
	}

	/// <summary>
	/// The Bucket sits under an animated Arm and has its own Scoop clip. The test sets that clip's
	/// time by hand, stepping it down from 0.5 to 0, to model the swing.
	/// </summary>
	[Fact]
	public void Crane_AnEmptyBucketCompletesNothing_AFullOneScoopsMudWhileItSwingsBack_AndEmptiesItAtTheTraliOnce ()
	{
		GameObject root = Program.Scene ("Crane");
		GameObject bucket = Animated ("Bucket", Animated ("Arm", root, "Arm", 10f), "Scoop", 10f);
		GameObject load = Make ("Mud_small", bucket);
		load.SetActive (false);
		CraneBucket crane = bucket.AddComponent<CraneBucket> ();
		crane.craneObjective = Make ("CraneObjective", root).AddComponent<CraneObjective> ();
		root.SetActive (true);
		// Mud lies 3 units behind on z and the trali 6. While the mud is inactive, the first two
		// steps load nothing and complete nothing.
		GameObject mud = Tagged ("Mud", "MudMud", new Vector3 (0, 0, -3));
		mud.SetActive (false);
		Tagged ("Trali", "trali", new Vector3 (0, 0, -6));
		AnimationState scoop = bucket.animation ["Scoop"];
		foreach (float time in new[] { 0.5f, 0.4f }) {
			scoop.time = time;
			Program.Run (1);
		}
		Assert.Empty (completed);
		// Once the mud is active, the step at 0.3 hides it and shows the bucket's Mud_small load,
		// still without completing anything.
		mud.SetActive (true);
		scoop.time = 0.3f;
		Program.Run (1);
		Assert.False (mud.activeSelf);
		Assert.True (load.activeSelf);
		Assert.Empty (completed);
		// Continuing down to 0 empties the load at the trali and completes the crane objective one
		// time.
		foreach (float time in new[] { 0.2f, 0.1f, 0f }) {
			scoop.time = time;
			Program.Run (1);
		}
		Assert.False (load.activeSelf);
		Assert.Equal (new[] { crane.craneObjective.gameObject }, completed);
	}

	/// <summary>
	/// The ray origin is 5 units up and the trali starts 20 units below, so two runs find nothing.
	/// After the trali moves to the origin, the check shows the pipes, deactivates its own object
	/// and completes the crane objective once.
	/// </summary>
	[Fact]
	public void CheckForTrali_CompletesTheCraneObjectiveOnce_AndShowsThePipes ()
	{
		CheckForTrali check = Script<CheckForTrali> ();
		check.rayOrigin.position = new Vector3 (0, 5, 0);
		check.destPipes.SetActive (false);
		GameObject trali = Tagged ("Trali", "trali", new Vector3 (0, -20, 0));
		Activate (check);
		Program.Run (2);
		Assert.True (check.gameObject.activeSelf && !check.destPipes.activeSelf);
		trali.transform.position = Vector3.zero;
		Program.Run (3);
		Assert.True (check.destPipes.activeSelf);
		Assert.False (check.gameObject.activeSelf);
		Assert.Equal (new[] { check.craneObjective.gameObject }, completed);
	}

	/// <summary>
	/// Builds a TruckAnimator with three parts, each with a 10 second Move clip, which is the shape
	/// the crane controls drive.
	/// </summary>
	static TruckAnimator Crane (string name, GameObject root)
	{
		TruckAnimator crane = Make (name, root).AddComponent<TruckAnimator> ();
		crane.objects = new Transform[3];
		for (int i = 0; i < 3; i++)
			crane.objects [i] = Animated ("Part" + i, crane.gameObject, "Move", 10f).transform;
		return crane;
	}

	/// <summary>
	/// speedOffset 100 scales the slider height. At height 0 the arm clip speed is 0, and at 0.5 it
	/// is 0.5 × 100 = 50.
	/// </summary>
	[Fact]
	public void CraneArms_SliderAndStickDriveTheArmClips_DiggerAndLifterSwingWithinTheirLimits ()
	{
		GameObject root = Program.Scene ("Crane");
		RotationControlScript controls = Make ("Controls", root).AddComponent<RotationControlScript> ();
		TruckAnimator digger = Crane ("digerCrane 1", root), lifter = Crane ("lifterCraneClone", root);
		controls.digger = digger.gameObject;
		controls.lifter = lifter.gameObject;
		Fill (controls);
		controls.speedOffset = 100f;
		controls.slider.localPosition = Vector3.zero;
		Activate (controls);
		Program.Run (1);
		Assert.Equal (0f, digger.objects [0].animation ["Move"].speed);
		controls.slider.localPosition = new Vector3 (0, 0.5f, 0);
		Program.Run (1);
		Assert.Equal (50f, digger.objects [0].animation ["Move"].speed);

		GameObject stick = controls.joyStick.gameObject;
		// Pressing the stick and dragging it 300 right and 50 up swings the digger to 55 degrees.
		// That angle appears as the y rotation of its third part, and the second part's clip runs
		// forward.
		Press (stick, Vector3.zero, true);
		Press (stick, new Vector3 (300, 50, 0), true);
		Program.Run (1);
		Assert.Equal (55f, digger.horizRotate);
		Assert.Equal (55f, digger.objects [2].localRotation.eulerAngles.y, 1);
		Assert.True (digger.objects [1].animation ["Move"].speed > 0f);

		// After switching to the lifter, its rotation reads 50 after one run and 144 after ten
		// more.
		controls.SelectDigger (false);
		Program.Run (1);
		Assert.Equal (50f, lifter.horizRotate);
		Program.Run (10);
		Assert.Equal (144f, lifter.horizRotate);
		// Releasing the stick returns its x position to 0.
		Press (stick, Vector3.zero, false);
		Program.Run (1);
		Assert.Equal (0f, controls.joyStick.GetPosition ().x);
		// Back on the digger, a drag 300 to the left gives −55, the mirror of the right side.
		controls.setCrane (digger);
		Press (stick, Vector3.zero, true);
		Press (stick, new Vector3 (-300, 0, 0), true);
		Program.Run (2);
		Assert.Equal (-55f, digger.horizRotate);
	}

	/// <summary>
	/// Level 3 must write its number to the HUD text, turn on the tow truck and both cameras, and
	/// leave FlugTowAnimation off. Of the three towed vehicles, only the jeep must be turned on.
	/// </summary>
	[Fact]
	public void LevelVehicles_TheSavedLevelTurnsOnItsTruckAndCameras_AndHingesItsVehicle ()
	{
		PlayerPrefs.SetInt ("level", 3);
		GameObject root = Program.Scene ("GamePlay");
		NewManager manager = Script<NewManager> (root);
		TowObject tow = Make ("Tow", root).AddComponent<TowObject> ();
		tow.gameObject.AddComponent<HingeJoint> ();
		Fill (tow);
		// Everything starts inactive so that each later true value comes from the manager or
		// TowObject.
		foreach (GameObject go in new[] { manager.TowTruck, manager.Plow_2dCamera, manager.TowMainCam, manager.FlugTowAnimation, tow.Bus, tow.car, tow.jeep })
			go.SetActive (false);
		root.SetActive (true);
		Program.Run (1);
		Assert.Equal ("3", manager.level.text);
		Assert.True (manager.TowTruck.activeSelf && manager.Plow_2dCamera.activeSelf && manager.TowMainCam.activeSelf);
		Assert.False (manager.FlugTowAnimation.activeSelf);
		Assert.True (tow.jeep.activeSelf);
		Assert.False (tow.Bus.activeSelf || tow.car.activeSelf);
		// The hinge must connect to the Rigidbody that Fill added for the jeep_rigid field.
		Assert.Same (tow.jeep_rigid, tow.GetComponent<HingeJoint> ().connectedBody);
	}

	/// <summary>
	/// The hook sits 1.5 units behind the truck, so it is hit only after the truck turns 90
	/// degrees. Then the hinge button shows, while the camera arrow and list stay hidden.
	/// </summary>
	[Fact]
	public void HingeAttach_TheNamedColliderOnTheTurnedRightShowsTheButton_PressingItAttachesTheLoadOnce ()
	{
		GameObject root = Program.Scene ("GamePlay");
		MyRayCaster caster = Make ("TowTruck", root).AddComponent<MyRayCaster> ();
		caster.colliderNameToBeHit = "Hook";
		Fill (caster);
		caster.HingeButton.AddComponent<DialogButton> ();
		caster.HingeButton.AddComponent<Animation> ();
		caster.HingeButton.AddComponent<AttackHingeOnCLick> ();
		caster.HingeButton.SetActive (false);
		// The joint starts hidden and the load body kinematic, so the click's effects can be seen.
		caster.attachHingeOnPlane.joint = Make ("Joint", root);
		caster.attachHingeOnPlane.joint.SetActive (false);
		caster.attachHingeOnPlane.gameObject.AddComponent<VehicleControl> ();
		caster.bodyToBeAttached.isKinematic = true;
		GameObject hook = Program.Button ("Hook", root, 0, 0);
		hook.GetComponent<BoxCollider> ().size = Vector3.one;
		hook.transform.position = new Vector3 (0, 0, -1.5f);
		root.SetActive (true);
		Program.Run (1);
		Assert.False (caster.HingeButton.activeSelf);
		caster.transform.Rotate (0, 90, 0);
		Program.Run (1);
		Assert.True (caster.HingeButton.activeSelf);
		Assert.False (caster.camArrow.activeSelf || caster.list.activeSelf);

		// Turned back, so that its child buttons face the camera again.
		caster.transform.Rotate (0, -90, 0);
		// One click turns on the joint, frees the load body and hides both arrows. It also sets
		// the follow camera to height 20 and distance 50, shows camArrow and list, and sets the
		// truck's wanted rpm to 300.
		Program.Click (caster.HingeButton);
		VehicleControl truck = caster.attachHingeOnPlane.GetComponent<VehicleControl> ();
		Assert.True (caster.attachHingeOnPlane.joint.activeSelf);
		Assert.False (caster.bodyToBeAttached.isKinematic);
		Assert.False (caster.arrow.activeSelf || caster.arrow1.activeSelf);
		Assert.Equal (20f, caster.smoothFollow.height);
		Assert.Equal (50f, caster.smoothFollow.distance);
		Assert.True (caster.camArrow.activeSelf && caster.list.activeSelf);
		Assert.Equal (300f, truck.carSetting.wantedRpm);

		// Resetting rpm and clicking again shows that the second click changes nothing. With the
		// truck turned back, the hidden button stays hidden after two runs.
		truck.carSetting.wantedRpm = 0f;
		Program.Click (caster.HingeButton);
		caster.HingeButton.SetActive (false);
		Program.Run (2);
		Assert.Equal (0f, truck.carSetting.wantedRpm);
		Assert.False (caster.HingeButton.activeSelf);
	}

	/// <summary>
	/// Starting from (0, 10, −20), after 300 runs the camera rests 6 units behind the truck at the
	/// origin and 2.5 units up, facing it.
	/// </summary>
	[Fact]
	public void FollowCamera_StaysBehindTheSnowTruckAtItsDistanceAndHeight_LookingAtIt ()
	{
		SmoothFollowCSharp follow = Make ("Camera", null).AddComponent<SmoothFollowCSharp> ();
		follow.transform.position = new Vector3 (0, 10, -20);
		GameObject truck = Tagged ("Truck", "SnowTruck", Vector3.zero);
		Program.Run (300);
		Vector3 p = follow.transform.position;
		Assert.Equal (0f, p.x, 2);
		Assert.Equal (-6f, p.z, 2);
		Assert.Equal (2.5f, p.y, 2);
		Assert.Equal ((truck.transform.position - p).normalized, follow.transform.forward);

		// Turning the truck 90 degrees about y points its forward along +x, so behind it is x −6,
		// z 0.
		truck.transform.Rotate (0, 90, 0);
		Program.Run (300);
		Assert.Equal (-6f, follow.transform.position.x, 2);
		Assert.Equal (0f, follow.transform.position.z, 2);
	}

	/// <summary>
	/// Each click on the switch button shows the next camera and hides the rest, cycling through 1,
	/// 2 and 0.
	/// </summary>
	[Fact]
	public void CameraSwitching_CyclesTheCameras_OneActiveAtATime ()
	{
		GameObject root = Program.Scene ("GamePlay");
		GameObject[] cameras = { Make ("Cam0", root), Make ("Cam1", root), Make ("Cam2", root) };
		CameraSwitcher switcher = Program.Button ("CameraSwitch", root, 300, 200).AddComponent<CameraSwitcher> ();
		switcher.gameObject.AddComponent<DialogButton> ();
		switcher.cameras = cameras;
		GamePlay tram = Script<GamePlay> (root);
		tram.cameras = cameras;
		tram.Sliderr.AddComponent<Slider> ();
		root.SetActive (true);
		Program.Run (1);
		foreach (int shown in new[] { 1, 2, 0 }) {
			Program.Click (switcher.gameObject);
			for (int i = 0; i < 3; i++)
				Assert.Equal (i == shown, cameras [i].activeSelf);
		}

		// With every camera off, GamePlay.CameraSwitch shows 0, then 1, then 2, then wraps to 0.
		foreach (GameObject cam in cameras)
			cam.SetActive (false);
		foreach (int shown in new[] { 0, 1, 2, 0 }) {
			tram.CameraSwitch ();
			for (int i = 0; i < 3; i++)
				Assert.Equal (i == shown, cameras [i].activeSelf);
		}
	}

	/// <summary>
	/// Holding the race pedal sets hudSpeed to 1, and after a run it turns the tyres of both towed
	/// tyre scripts.
	/// </summary>
	[Fact]
	public void TouchPedals_PressAndReleaseSetHudSpeed_AndTheTowedTyresTurnWhileAccelerating ()
	{
		GameObject root = Program.Scene ("GamePlay");
		VehicleControl truck = Make ("Truck", root).AddComponent<VehicleControl> ();
		Accelrate accelerate = Program.Button ("Race", root, 200, -200).AddComponent<Accelrate> ();
		ApplyBreak brake = Program.Button ("Brake", root, -200, -200).AddComponent<ApplyBreak> ();
		accelerate.gameObject.AddComponent<DialogButton> ();
		brake.gameObject.AddComponent<DialogButton> ();
		accelerate.driveScript = brake.driveScript = truck;
		Make ("Tyre", root).AddComponent<Towing_Object_Tyre> ().drive_Controller = truck;
		Make ("SuvTyre", root).AddComponent<TowingTyre_Suv> ().drive_Controller = truck;
		root.SetActive (true);
		Program.Run (1);

		Press (accelerate.gameObject, Vector3.zero, true);
		Assert.Equal (1f, truck.hudSpeed);
		Program.Run (1);
		Assert.NotEqual (Quaternion.identity, GameObject.Find ("Tyre").transform.localRotation);
		Assert.NotEqual (Quaternion.identity, GameObject.Find ("SuvTyre").transform.localRotation);
		// Releasing the pedal returns hudSpeed to 0, and the tyres stop turning.
		Press (accelerate.gameObject, Vector3.zero, false);
		Assert.Equal (0f, truck.hudSpeed);
		Quaternion still = GameObject.Find ("Tyre").transform.localRotation;
		Program.Run (2);
		Assert.Equal (still, GameObject.Find ("Tyre").transform.localRotation);
		// Dragging 100 up while the pedal is held also resets hudSpeed to 0.
		Press (accelerate.gameObject, Vector3.zero, true);
		Press (accelerate.gameObject, new Vector3 (0, 100, 0), true);
		Assert.Equal (0f, truck.hudSpeed);
		Press (accelerate.gameObject, Vector3.zero, false);

		// The brake gives −1. Dragging off and releasing gives 0, and a full click also leaves 0.
		Press (brake.gameObject, Vector3.zero, true);
		Assert.Equal (-1f, truck.hudSpeed);
		Press (brake.gameObject, new Vector3 (0, 100, 0), true);
		Press (brake.gameObject, new Vector3 (0, 100, 0), false);
		Assert.Equal (0f, truck.hudSpeed);
		Program.Click (brake.gameObject);
		Assert.Equal (0f, truck.hudSpeed);
	}
}
