/*
 * xUnit tests that drive the front-end scripts through a simulated host. Each test sets up a whole
 * scene with Program.Build, or a single script with Script, Make and Activate. It then advances
 * frames with Program.Run, holds keys with Host.SetKey and clicks objects with Program.Click.
 * Results are read back from PlayerPrefs, active flags, sprite names, Time.timeScale,
 * Application.loadedLevelName and the log lines matched by Logged. Where a screen reads
 * preferences as it starts, the test writes them before the first frame runs. PauseScene and
 * GameOverDialog build the shared fixtures for the pause and game-over cases.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J1–J9: menus, level picker, one-scene flow, pause, game over, end screen, rate us.
public class FrontEndTests : SceneTest
{
	/// <summary>
	/// Creates a parentless object carrying a Button. The handler tests pass these straight to the
	/// event methods, so the object's name is the only thing that tells one button from another.
	/// </summary>
	static Button UiButton (string name) { return Make (name, null).AddComponent<Button> (); }

	[Fact]
	public void MainMenu_ButtonsLoadOpenAndAskTheUnpaidStore ()
	{
		Program.Build ("Main");
		Program.Run (2);
		Program.Click (GameObject.Find ("RemoveAds"));
		Program.Click (GameObject.Find ("Feedback"));
		Program.Click (GameObject.Find ("MoreApps"));
		// The store is not paid, so the purchase is only logged as not paid. The flag stays 0 and
		// the RemoveAds button remains.
		Assert.True (Logged ("Store: purchase " + GameConstants.string_Tag_For_InApp_Remove_Ads_Preference + " not paid"));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag));
		Assert.True (GameObject.Find ("RemoveAds").activeSelf);
		Assert.True (Logged ("OpenURL: mailto:") && Logged ("OpenURL: market://search"));
		// Completing the purchase by hand is what sets the flag to 1 and removes the button, even
		// with false as the second argument.
		Find<MainMenuScript> ().storeScript.ReportCompleted (GameConstants.string_Tag_For_InApp_Remove_Ads_Preference, false);
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag));
		Assert.Null (GameObject.Find ("RemoveAds"));

		// The key is left held. One frame is enough for the exit dialog to appear, and the Play
		// click below still loads Level Selection.
		Host.SetKey (KeyCode.Escape, true);
		Program.Run (1);
		Assert.True (Find<MainMenuScript> ().exitDialougel.activeSelf);

		Program.Click (GameObject.Find ("Play"));
		Assert.True (Logged ("PlayOneShot: click"));
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenu_RemoveAdsFlag_StopsTheRequest_AndACompletedPurchaseHidesTheButtonForGood ()
	{
		// Registered so the Application.LoadLevel call at the end of this test recreates the Main
		// objects. That lets the test check that the button stays gone in a freshly loaded scene.
		Host.SceneBuilder = Program.Build;
		Program.Build ("Main");
		Program.Run (1);
		// With the flag at 2, not 1, clicking RemoveAds must not log any purchase request.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 2);
		Program.Click (GameObject.Find ("RemoveAds"));
		Assert.False (Logged ("Store: purchase"));

		// Reset to 0 first, so the 1 read afterwards can only have been written by
		// ReportCompleted.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 0);
		Find<MainMenuScript> ().storeScript.ReportCompleted (GameConstants.string_Tag_For_InApp_Remove_Ads_Preference, true);
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag));
		Assert.True (Logged ("Ads: hide banner True"));
		Assert.Null (GameObject.Find ("RemoveAds"));

		Application.LoadLevel ("Main");
		Program.Run (2);
		Assert.NotNull (GameObject.Find ("Play"));
		Assert.Null (GameObject.Find ("RemoveAds"));
	}

	[Fact]
	public void MainMenuHandler_EscapeShowsTheExitDialog_NoClosesIt_PlayMoreAppsAndYes ()
	{
		MainMenuHandler menu = Script<MainMenuHandler> ();
		Activate (menu);
		Program.Run (1);
		Assert.False (menu.exitDialog.activeSelf);
		// The key is pressed for a single frame and then released. The dialog must stay open, and
		// Play and MoreApps stay disabled until No is chosen.
		Host.SetKey (KeyCode.Escape, true);
		Program.Run (1);
		Host.SetKey (KeyCode.Escape, false);
		Assert.True (menu.exitDialog.activeSelf);
		Assert.False (menu.playButton.enabled || menu.moreAppsButton.enabled);

		menu.MainManuEventsHandler (UiButton ("No"));
		Assert.False (menu.exitDialog.activeSelf);
		Assert.True (menu.playButton.enabled && menu.moreAppsButton.enabled);
		menu.MainManuEventsHandler (UiButton ("MoreApps"));
		menu.MainManuEventsHandler (UiButton ("Yes"));
		Assert.True (Logged ("OpenURL: https://play.google.com") && Logged ("Application.Quit"));
		menu.MainManuEventsHandler (UiButton ("Play"));
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelection_NextTwiceThenDrive_SavesLevel3WithItsSprites_AndLoadsGamePlay ()
	{
		// Index 2 is level 3 and index 3 is level 4. With three levels unlocked, the thumbnail's
		// first child is hidden up to level 3 and shown from level 4.
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Program.Build ("Level Selection");
		Program.Run (1);
		LevelSelection picker = Find<LevelSelection> ();
		Assert.False (picker.LevelImages [2].transform.GetChild (0).gameObject.activeSelf);
		Assert.True (picker.LevelImages [3].transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("level_num_1", picker.levelno.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("back", picker.backBtn.GetComponent<SpriteRenderer> ().sprite.name);

		// Two clicks move the picker from level 1 to level 3. The saved level and both sprite
		// names follow the new number.
		Program.Click (picker.nextbtn);
		Program.Click (picker.nextbtn);
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("level_num_3", picker.levelno.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("level-3", picker.levelIcon.GetComponent<SpriteRenderer> ().sprite.name);

		Program.Click (picker.driveBtn);
		Assert.True (picker.loadingImage.activeSelf);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelection_StaysWithin1To10_ThumbnailPicks_DriveOnALockedLevelOpensTheLockDialog_Back_AndStripEasesBack ()
	{
		Program.Build ("Level Selection");
		Program.Run (1);
		LevelSelection picker = Find<LevelSelection> ();
		// Prev at level 1 stays at 1. Eleven Next clicks would reach 12 without a clamp, so
		// reading 10 shows the upper bound holds.
		Program.Click (picker.prvbtn);
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		for (int i = 0; i < 11; i++)
			Program.Click (picker.nextbtn);
		Assert.Equal (10, PlayerPrefs.GetInt ("level"));

		// Thumbnail index 4 is level 5. Its own sprite switches to "5-2" and the large icon to
		// "level-5".
		Program.Click (picker.LevelImages [4]);
		Assert.Equal (5, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("5-2", picker.LevelImages [4].GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("level-5", picker.levelIcon.GetComponent<SpriteRenderer> ().sprite.name);

		// UnlockedLevel is unset here and level 5 is locked, so Drive opens the dialog instead of
		// loading anything. loadedLevelName stays null.
		Program.Click (picker.driveBtn);
		Assert.True (picker.lockDialog.activeSelf);
		Assert.Null (Application.loadedLevelName);
		Program.Click (picker.lockDialogOkButton);
		Assert.False (picker.lockDialog.activeSelf);

		// Pushed 20 units right, the strip must settle between 0 and 8 within 60 frames. Pushed to
		// -100, it must be at -76 to one decimal place after 150 frames.
		picker.imagesObj.transform.position = new Vector3 (20, -250, 0);
		Program.Run (60);
		Assert.InRange (picker.imagesObj.transform.position.x, 0f, 8f);
		picker.imagesObj.transform.position = new Vector3 (-100, -250, 0);
		Program.Run (150);
		Assert.Equal (-76f, picker.imagesObj.transform.position.x, 1);

		Program.Click (picker.backBtn);
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionHandler_SelectLoadsGamePlay_BackAndEscapeLoadMain ()
	{
		LevelSelectionHandler handler = Script<LevelSelectionHandler> ();
		Activate (handler);
		handler.LevelSelectionEventsHandler (UiButton ("Select"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		handler.LevelSelectionEventsHandler (UiButton ("Back"));
		Assert.Equal ("Main", Application.loadedLevelName);
		// Escape is checked from GamePlay, so the Main read afterwards comes from the key and not
		// from the earlier Back click.
		Application.LoadLevel ("GamePlay");
		Host.SetKey (KeyCode.Escape, true);
		Program.Run (1);
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void SceneManager_SwitchesScreens_AndEachGamePlayIsAFreshCopyWithTheLevelsEnvironmentAndTruck ()
	{
		SceneManager scenes = Script<SceneManager> ();
		// The prefab is inactive and holds a Road child. Each copy made by LoadGamePlay must carry
		// the child, while the prefab itself stays inactive.
		GameObject prefab = Make ("GamePlayPrefab", null);
		Make ("Road", prefab);
		prefab.SetActive (false);
		scenes.GamePlayObject = prefab;
		scenes.PlowTruck.SetActive (false);
		scenes.OilTanker.SetActive (false);
		// Level 2 selects the second environment and the oil tanker. Level 1 selects the first
		// environment and the plow truck.
		scenes.env.levelEnvironments = new[] { Make ("Env1", scenes.env.gameObject), Make ("Env2", scenes.env.gameObject) };
		Activate (scenes);
		Program.Run (1);
		Assert.True (scenes.MainMenu.activeSelf);
		Assert.False (scenes.LevelSelection.activeSelf || scenes.GamePlay.activeSelf);
		scenes.LoadLevelSelection ();
		Assert.True (scenes.LevelSelection.activeSelf && !scenes.MainMenu.activeSelf);

		PlayerPrefs.SetInt ("level", 2);
		// Unity's overloaded equality reports a destroyed object as null. Destroy takes effect
		// only at the end of a frame, which is why Run(1) comes before the check that the old copy
		// is gone.
		GameObject old = scenes.GamePlay;
		scenes.LoadGamePlay ();
		Program.Run (1);
		Assert.True (old == null);
		Assert.True (scenes.GamePlay.activeSelf && scenes.GamePlay.transform.FindChild ("Road") != null);
		Assert.False (scenes.LevelSelection.activeSelf);
		Assert.False (scenes.env.levelEnvironments [0].activeSelf);
		Assert.True (scenes.env.levelEnvironments [1].activeSelf);
		Assert.True (scenes.OilTanker.activeSelf && !scenes.PlowTruck.activeSelf);

		PlayerPrefs.SetInt ("level", 1);
		old = scenes.GamePlay;
		scenes.LoadGamePlay ();
		Program.Run (1);
		Assert.True (old == null && scenes.GamePlay != null);
		Assert.True (scenes.env.levelEnvironments [0].activeSelf && scenes.PlowTruck.activeSelf);
		Assert.False (prefab.activeSelf);
	}

	/// <summary>
	/// Builds a GamePlay root with a canvas and a pause script whose dialog starts hidden. A
	/// PauseDialouge is linked back to that script, and one frame is run before the script is
	/// returned.
	/// </summary>
	PauseScipt PauseScene ()
	{
		GameObject root = Program.Scene ("GamePlay");
		Canvas (root);
		PauseScipt pause = Script<PauseScipt> (root);
		pause.pauseDialouge.SetActive (false);
		PauseDialouge dialog = Make ("PauseDialouge", root).AddComponent<PauseDialouge> ();
		dialog.pauseScript = pause;
		Fill (dialog);
		Activate (pause);
		Program.Run (1);
		return pause;
	}

	[Fact]
	public void Pause_StopsTimeAndHidesTheHud_ResumeUndoesIt ()
	{
		PauseScipt pause = PauseScene ();
		PauseDialouge dialog = Find<PauseDialouge> ();
		// The pause button is looked up under the main canvas, because pausing hides it and
		// resuming shows it again.
		GameObject pauseButton = CanvasHandler.Instance.mainCanvas.transform.FindChild ("Pause_Btn").gameObject;
		pause.PauseGame ();
		Assert.True (pause.pauseDialouge.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.False (pauseButton.activeSelf);

		Program.Click (dialog.resumeButton.gameObject);
		Assert.False (pause.pauseDialouge.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (pauseButton.activeSelf);
	}

	[Theory]
	[InlineData ("restart", "GamePlay")]
	[InlineData ("mainMenu", "Main")]
	public void Pause_RestartAndMainMenuResumeFirst_ThenLoad (string button, string scene)
	{
		PauseScipt pause = PauseScene ();
		PauseDialouge dialog = Find<PauseDialouge> ();
		pause.PauseGame ();
		// Both buttons must restore timeScale to 1 as well as loading their scene, so the loaded
		// scene does not start frozen.
		Program.Click (button == "restart" ? dialog.restart.gameObject : dialog.mainMenu.gameObject);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (scene, Application.loadedLevelName);
	}

	/// <summary>
	/// The state and level are written before the dialog's first frame, since the assertions depend
	/// on what it shows once that frame has run. Each of the three buttons gets a DialogButton
	/// component before activation.
	/// </summary>
	static GameOverDialouge GameOverDialog (string state, int level)
	{
		PlayerPrefs.SetString ("levelState", state);
		PlayerPrefs.SetInt ("level", level);
		GameOverDialouge dialog = Make ("GameOverDialouge", Program.Scene ("GameOver")).AddComponent<GameOverDialouge> ();
		Fill (dialog);
		foreach (GameObject button in new[] { dialog.next, dialog.restart, dialog.mainMenu })
			button.AddComponent<DialogButton> ();
		Activate (dialog);
		Program.Run (1);
		return dialog;
	}

	[Fact]
	public void GameOverDialog_Completed_ShowsCompleteTextAndNext_AlternatesEndAd_AndNextLoadsTheNextLevel ()
	{
		// Starting from "cb", a completed game flips the value to "mo" and requests the MoPub end
		// interstitial.
		PlayerPrefs.SetString ("endAd", "cb");
		GameOverDialouge dialog = GameOverDialog ("completed", 3);
		Assert.True (dialog.levelCompleteText.activeSelf);
		Assert.False (dialog.levelFailText.activeSelf || dialog.gameOver.activeSelf || dialog.rateUsDilouge.activeSelf);
		Assert.True (dialog.next.activeSelf);
		Assert.True (dialog.next.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal ("mo", PlayerPrefs.GetString ("endAd"));
		Assert.True (Logged ("Ads: request interstitial " + MoPubAds._interstitialOnGpEndId));
		Program.Click (dialog.next);
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverDialog_Failed_ShowsFailText_MovesRestart_NoAdsWhenRemoved_MenuLoadsMain_RestartReplays ()
	{
		PlayerPrefs.SetString ("endAd", "mo");
		// With ads removed, the value still flips from "mo" to "cb", but no request is logged.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 1);
		GameOverDialouge dialog = GameOverDialog ("falied", 3);
		Assert.True (dialog.gameOver.activeSelf && dialog.levelFailText.activeSelf);
		Assert.False (dialog.levelCompleteText.activeSelf || dialog.next.activeSelf);
		// On failure Next is hidden and Restart is moved to Next's position.
		Assert.Equal (dialog.next.transform.position, dialog.restart.transform.position);
		Assert.Equal ("cb", PlayerPrefs.GetString ("endAd"));
		Assert.False (Logged ("Ads: request"));
		Program.Click (dialog.mainMenu);
		Assert.Equal ("Main", Application.loadedLevelName);

		// A second dialog is built for the same failed level. Restart reloads GamePlay and leaves
		// the level at 3.
		Program.Click (GameOverDialog ("falied", 3).restart);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void EndScreen_CompletingTheHighestLevel_UnlocksTheNext_AndNextSavesItAndLoadsGamePlay ()
	{
		PlayerPrefs.SetString ("levelState", "completed");
		PlayerPrefs.SetInt ("level", 3);
		// Completing level 3 while 3 is the highest unlocked raises UnlockedLevel to 4.
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		PlayerPrefs.SetInt ("gameCount", 0);
		Program.Build ("GameOver");
		Program.Run (1);
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.True (GameObject.Find ("CompleteText").activeSelf && GameObject.Find ("Next").activeSelf);

		Program.Click (GameObject.Find ("Next"));
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreen_ReplayKeepsTheUnlock_EveryFewCompletionsShowsRateUs_FailedShowsItsText_RestartReplays ()
	{
		PlayerPrefs.SetString ("levelState", "completed");
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		// Replaying level 1 leaves UnlockedLevel at 3. Starting from a count of 2, this screen
		// shows RateUs instead of the game-over dialog, and the count then reads 1.
		PlayerPrefs.SetInt ("gameCount", 2);
		Program.Build ("GameOver");
		Program.Run (1);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.False (GameObject.Find ("GameOverDialog") != null);
		Assert.True (GameObject.Find ("RateUs").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("gameCount"));

		Host.Reset ();
		PlayerPrefs.SetString ("levelState", "falied");
		PlayerPrefs.SetInt ("level", 2);
		Program.Build ("GameOver");
		Program.Run (1);
		Assert.True (GameObject.Find ("OverText").activeSelf);
		Assert.Null (GameObject.Find ("Next"));
		Assert.Null (GameObject.Find ("CompleteText"));
		Program.Click (GameObject.Find ("Restart"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
		// GameOver is rebuilt after Restart loaded GamePlay. Its Menu button leads to Level
		// Selection, not Main.
		Program.Build ("GameOver");
		Program.Run (1);
		Program.Click (GameObject.Find ("Menu"));
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("ilikeit", "OpenURL: market://details")]
	[InlineData ("notNow", null)]
	[InlineData ("feedback", "OpenURL: mailto:")]
	public void RateUs_EachChoiceMovesOnToTheGameOverScreen (string choice, string opened)
	{
		RateUsScript rateUs = Script<RateUsScript> ();
		// Hidden first, so seeing it active afterwards proves that the choice opened it.
		rateUs.gameover.SetActive (false);
		Activate (rateUs);
		Program.Run (1);
		// The choice string is the name of a DialogButton field on RateUsScript, read through
		// reflection.
		Program.Click (((DialogButton)typeof(RateUsScript).GetField (choice).GetValue (rateUs)).gameObject);
		Assert.True (rateUs.gameover.activeSelf);
		Assert.False (rateUs.gameObject.activeSelf);
		Assert.Equal (choice == "ilikeit" ? "rated" : "", PlayerPrefs.GetString ("rateUsDialog"));
		// For notNow, opened is null. The check then becomes that no OpenURL line was logged at
		// all.
		Assert.Equal (opened != null, Logged (opened ?? "OpenURL"));
	}
}
