/*
 * Drives a scripted play-through of the game on the stub engine. Main sets Build as the scene
 * builder, seeds saved progress and loads "Main". It then alternates runs of frames with simulated
 * clicks and hand-sent trigger contacts, and prints the final scene, whether the completion text
 * is active and the saved unlock count. Build makes each scene under an inactive root that holds
 * an orthographic main camera, fills the named scene's script fields with objects from Make and
 * Button, and then activates the root. Click works through ScreenPoint, which relies on that
 * camera showing one world unit per pixel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part that the engine's player plays: builds the objects of each scene the game
/// loads by name, as far as the scripts look them up, gives a player's input and runs frames.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		// Host.Frame hands a pending level name to SceneBuilder at the end of a frame, so the
		// builder must be set before the first LoadLevel; without it a load would only destroy the
		// old scene.
		Host.SceneBuilder = Build;
		// The saved progress of a player who has cleared levels 1 and 2.
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		// This only records the load. "Main" is built at the end of the first frame of Run (5), so
		// the Play button exists only after that call.
		Application.LoadLevel ("Main");
		Run (5);
		Click (GameObject.Find ("Play"));
		Run (5);
		Click (GameObject.Find ("Next"));
		Click (GameObject.Find ("Next"));
		Click (GameObject.Find ("Drive"));
		Run (5);
		// The truck drives into the pick point, then into the destination that it turned on.
		Collider truck = GameObject.Find ("Truck").collider;
		// Frames raise no trigger messages, so each contact is sent by hand with the truck's
		// collider as the argument.
		GameObject.Find ("PickPoint").SendMessage ("OnTriggerEnter", truck);
		Run (5);
		GameObject.Find ("Destination").SendMessage ("OnTriggerEnter", truck);
		// At the default 0.02 seconds a frame, 60 frames move Time.time on by 1.2 seconds.
		Run (60);
		Console.WriteLine ("Scene: " + Application.loadedLevelName + ", level complete shown: " + GameObject.Find ("CompleteText").activeSelf
			+ ", unlocked levels: " + PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	public static void Run (int frames)
	{
		// Each Host.Frame runs one whole frame of 0.02 seconds, including any pending scene load
		// at its end.
		for (int i = 0; i < frames; i++)
			Host.Frame ();
	}

	// Where the main camera shows the object: one world unit a pixel from the screen centre.
	public static Vector3 ScreenPoint (GameObject go)
	{
		Vector3 p = go.transform.position;
		// On the 960 by 640 screen, an object at (100, -50) maps to (580, 270). The camera sits at
		// x and y zero, so its own position is not added, and integer division drops half a pixel
		// on odd sizes.
		return new Vector3 (p.x + Screen.width / 2, p.y + Screen.height / 2, 0);
	}

	// A press and a release on the object's collider, through the main camera.
	public static void Click (GameObject button)
	{
		Vector3 screen = ScreenPoint (button);
		// The press frame shows GetMouseButtonDown and the release frame shows GetMouseButtonUp,
		// each for one frame only, so a DialogButton sees its begin and its click on separate
		// frames. A scene load started by the click happens at the end of the second frame.
		Host.SetMouse (screen, true);
		Host.Frame ();
		Host.SetMouse (screen, false);
		Host.Frame ();
	}

	// An inactive scene root with the main camera, for the scene's objects to be built under.
	public static GameObject Scene (string scene)
	{
		var root = new GameObject (scene);
		// Scripts under an inactive root are not woken, so they get Awake and OnEnable only at
		// Build's final SetActive, after every field has been filled.
		root.SetActive (false);
		GameObject cam = Make ("Main Camera", root, 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 0, -10);
		// One world unit a pixel.
		cam.AddComponent<Camera> ().orthographicSize = Screen.height / 2;
		cam.AddComponent<AudioSource> ();
		return root;
	}

	public static void Build (string scene)
	{
		GameObject root = Scene (scene);
		GameObject cam = root.transform.FindChild ("Main Camera").gameObject;
		// An unknown scene name leaves just the root and its camera.
		switch (scene) {
		case "Main":
			BuildMain (root, cam);
			break;
		case "Level Selection":
			BuildLevelSelection (root);
			break;
		case "GamePlay":
			BuildGamePlay (root);
			break;
		case "GameOver":
			BuildGameOver (root);
			break;
		}
		root.SetActive (true);
	}

	static void BuildMain (GameObject root, GameObject cam)
	{
		MainMenuScript menu = root.AddComponent<MainMenuScript> ();
		menu.storeScript = root.AddComponent<StoreScript> ();
		menu.MainCam = cam.GetComponent<Camera> ();
		menu.ClickSound = new AudioClip { name = "click" };
		menu.playButton = Button ("Play", root, 0, 100).AddComponent<DialogButton> ();
		menu.feedback = Button ("Feedback", root, -200, -100).AddComponent<DialogButton> ();
		menu.moreApps = Button ("MoreApps", root, 0, -100).AddComponent<DialogButton> ();
		menu.removeAds = Button ("RemoveAds", root, 200, -100).AddComponent<DialogButton> ();
		menu.restore = Button ("Restore", root, 200, -200).AddComponent<DialogButton> ();
		menu.exitDialougel = Make ("ExitDialog", root, 0, 0);
		menu.exitDialougel.SetActive (false);
	}

	static void BuildLevelSelection (GameObject root)
	{
		LevelSelection picker = root.AddComponent<LevelSelection> ();
		picker.sound = Make ("Sound", root, 0, 0);
		picker.sound.AddComponent<AudioSource> ();
		picker.lockimage = Make ("LockImage", root, 0, 0);
		picker.imagesObj = Make ("Images", root, 0, -250);
		picker.levelBtnObj = Make ("LevelButtons", root, 0, 0);
		picker.levelIcon = Make ("LevelIcon", root, 0, 50);
		picker.levelIcon.AddComponent<SpriteRenderer> ();
		picker.levelno = Make ("LevelNumber", root, 0, 150);
		picker.levelno.AddComponent<SpriteRenderer> ();
		picker.LevelImages = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Level buttons sit at x = -450 + i * 100, from -450 for Level 1 to 450 for Level 10;
			// at 80 wide this leaves 20-pixel gaps, all on the Images row at y -250.
			picker.LevelImages [i] = Button ("Level " + (i + 1), picker.imagesObj, -450 + i * 100, 0);
			picker.LevelImages [i].AddComponent<SpriteRenderer> ();
			Make ("Lock", picker.LevelImages [i], 0, 0);
		}
		picker.leftBtn = Button ("Left", root, -450, -150);
		picker.rightBtn = Button ("Right", root, 450, -150);
		picker.backBtn = Button ("Back", root, -400, 250);
		picker.backBtn.AddComponent<SpriteRenderer> ();
		picker.driveBtn = Button ("Drive", root, 400, 250);
		picker.driveBtn.AddComponent<SpriteRenderer> ();
		picker.nextbtn = Button ("Next", root, 200, 50);
		picker.prvbtn = Button ("Previous", root, -200, 50);
		picker.lockDialog = Make ("LockDialog", root, 0, 0);
		picker.lockDialog.SetActive (false);
		// The OK button is a child of the inactive dialog, so ray casts miss it until the dialog
		// is shown.
		picker.lockDialogOkButton = Button ("OK", picker.lockDialog, 0, -50);
		picker.loadingImage = Make ("Loading", root, 0, 0);
		picker.loadingImage.SetActive (false);
	}

	static void BuildGamePlay (GameObject root)
	{
		GameObject levels = Make ("Levels", root, 0, 0);
		LevelManager manager = levels.AddComponent<LevelManager> ();
		for (int i = 1; i <= 10; i++) {
			GameObject level = Make ("Level " + i, levels, 0, 0);
			level.AddComponent<Level> ();
			// Destination is made first so the pick point's next can refer to it. It starts
			// inactive, and as the last objective its completion completes the level.
			PickPointObjective destination = Objective ("Destination", level, "Level complete");
			destination.isLastObjective = true;
			destination.gameObject.SetActive (false);
			Objective ("PickPoint", level, "Tow the car to the destination").next = destination.gameObject;
		}
		manager.timer_ = Make ("Timer", root, 0, 0);
		manager.timer_.AddComponent<Text> ();
		manager.timer_.AddComponent<LevelTime> ().levelManager = manager;
		GameObject strip = Make ("ObjectiveStrip", root, 0, 0);
		ObjectiveStrip objectiveStrip = strip.AddComponent<ObjectiveStrip> ();
		objectiveStrip.textMesh = strip.AddComponent<TextMesh> ();
		// playAutomatically is cleared before the root is activated, so the strip does not play
		// its 2-second clip when the scene starts.
		strip.AddComponent<Animation> ().AddClip (new AnimationClip { name = "ShowStrip", length = 2f }, "ShowStrip");
		strip.animation.playAutomatically = false;
		objectiveStrip.iceHelp = Make ("IceHelp", root, 0, 0);
		objectiveStrip.craneHelp = Make ("CraneHelp", root, 0, 0);
		GameObject truck = Make ("Truck", root, 0, 0);
		truck.tag = "SnowTruck";
		truck.AddComponent<BoxCollider> ();
	}

	// An objective's trigger with its ice model (child 0) and its marker (child 1).
	static PickPointObjective Objective (string name, GameObject level, string text)
	{
		GameObject point = Make (name, level, 0, 0);
		point.AddComponent<BoxCollider> ();
		Make ("Ice", Make ("IceModel", point, 0, 0), 0, 0);
		Make ("Marker", point, 0, 0);
		PickPointObjective objective = point.AddComponent<PickPointObjective> ();
		objective.ObjectTag = "SnowTruck";
		objective.ObjectiveText = text;
		return objective;
	}

	static void BuildGameOver (GameObject root)
	{
		FinalSceneScript end = root.AddComponent<FinalSceneScript> ();
		end.GameOver = Make ("GameOverDialog", root, 0, 0);
		end.CompleteText = Make ("CompleteText", end.GameOver, 0, 0);
		end.CompleteText.SetActive (false);
		end.overText = Make ("OverText", end.GameOver, 0, 0);
		end.overText.SetActive (false);
		end.next = Button ("Next", end.GameOver, 200, -100);
		end.restart = Button ("Restart", end.GameOver, 0, -100);
		end.mainMenu = Button ("Menu", end.GameOver, -200, -100);
		foreach (GameObject button in new[] { end.next, end.restart, end.mainMenu })
			button.AddComponent<DialogButton> ();
		end.rateUs = Make ("RateUs", root, 0, 0);
		end.rateUs.SetActive (false);
	}

	public static GameObject Make (string name, GameObject parent, float x, float y)
	{
		var go = new GameObject (name);
		// A null parent leaves the object at the root, where Host destroys it at the next scene
		// load.
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	public static GameObject Button (string name, GameObject parent, float x, float y)
	{
		GameObject go = Make (name, parent, x, y);
		// The size is in world units, which are pixels here, so Play at (0, 100) is hit from
		// screen x 440 to 520 and y 400 to 440.
		go.AddComponent<BoxCollider> ().size = new Vector3 (80, 40, 1);
		return go;
	}
}
