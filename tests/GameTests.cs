/*
 * Drives the game through Program's typed commands and checks what the scripts leave behind: saved
 * PlayerPrefs values, which objects are active, text, transforms and console output. The engine,
 * the settings and the game flags are static, so the constructor resets them and points Console at
 * a fresh StringWriter for each test, and the assembly attribute runs the tests one after another.
 * Play opens a scene, or with null keeps the current one, and then feeds it commands. The small
 * helpers use GameObject.Find, so they see only active objects and return the first match in
 * creation order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The engine's state is static, so each test starts from clean settings and flags.
public class GameTests
{
	/// <summary>
	/// Collects this test's console output for Logged, which counts exact occurrences of a line.
	/// </summary>
	readonly StringWriter log = new StringWriter ();
	/// <summary>
	/// Entering the three checkpoints in order finishes a level.
	/// </summary>
	static readonly string[] route = { "enter Checkpoint1", "enter Checkpoint2", "enter Checkpoint3" };

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		Console.SetOut (log);
	}

	static void Play (string scene, params string[] commands)
	{
		if (scene != null)
			Program.Open (scene);
		foreach (string command in commands)
			Program.Command (command);
	}

	static bool Shown (string name) { return GameObject.Find (name) != null; }
	static string Text (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }
	static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	static Transform Place (string name) { return GameObject.Find (name).transform; }
	static bool Interactable (string name) { return GameObject.Find (name).GetComponent<Button> ().interactable; }
	int Logged (string line) { return Regex.Matches (log.ToString (), Regex.Escape (line)).Count; }

	[Fact]
	public void SplashOpensTheMenuAfterTwoSeconds ()
	{
		// 1.9 s is 57 frames, short of two seconds. 0.1 s adds 3 frames, and the load queued in
		// the last of them runs at the end of that frame.
		Play ("UISplashScreen", "wait 1.9");
		Assert.Equal (0, Application.loadedLevel);
		Play (null, "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuSeedsTheScoreAndHandlesItsButtons ()
	{
		Play ("UIMainMenu");
		Assert.Equal (350, Pref ("GameScore"));
		PlayerPrefs.SetInt ("GameScore", 0);
		// Escape opens the exit panel, which takes the place of the main buttons.
		Play (null, "click RemoveAds", "key Escape");
		Assert.Equal (350, Pref ("GameScore"));
		Assert.True (Shown ("Yes") && !Shown ("Play"));
		Play (null, "click No", "click Sound");
		// The first Sound click stores MusicValue 1 and hides the sound image; the second click
		// shows it again.
		Assert.Equal (1, Pref ("MusicValue"));
		Assert.False (Shown ("soundImg"));
		Play (null, "click Sound");
		Assert.True (Shown ("soundImg"));
		Play (null, "click Exit");
		Assert.True (Shown ("Yes") && !Shown ("Play"));
		// Command reports false once Yes has quit the game; reopening the menu through Play clears
		// the flag.
		Assert.False (Program.Command ("click Yes"));
		Play ("UIMainMenu", "click MoreGames", "click Play");
		// In the stub, OpenURL only logs, so the store link appears in the log exactly once. Play
		// then loads build index 2, the vehicle selection.
		Assert.Equal (1, Logged ("market://search?q=pub:Example Studio"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ShowroomShowsAndTurnsTheCars ()
	{
		PlayerPrefs.SetInt ("GameScore", 8000);
		// Right and then RightArrow move from car 0 to car 2, which is shown as Car3.
		Play ("UIVehicleSelection", "click Right", "key RightArrow", "wait 0.5");
		Assert.Equal (2, Pref ("CarNo"));
		Assert.True (Shown ("Car3") && !Shown ("Car1"));
		Assert.Equal ("Coins : 8000$", Text ("playerCoinText"));
		// After the 17 frames so far, the Brakes bar has not yet reached Car3's brake value of 0.5
		// (0.9 − 0.2·2); one more second gets it there.
		Assert.Equal (1 - 16 / 60f, Place ("Brakes").localScale.x, 3);
		Play (null, "wait 1");
		Assert.Equal (0.5f, Place ("Brakes").localScale.x, 3);
		Play (null, "touch 30");
		// A 30-unit drag turns the turntable and the garage by the same angle, with Car3 one
		// degree ahead of them, modulo 360.
		Assert.NotEqual (0, Place ("Turntable").eulerAngles.y);
		Assert.Equal (Place ("Turntable").eulerAngles.y, Place ("Garage").eulerAngles.y);
		Assert.Equal ((Place ("Garage").eulerAngles.y + 1) % 360, Place ("Car3").eulerAngles.y, 3);
		Play (null, "click Next");
		// Next goes to the level picker at index 3, and Back returns to the menu at index 1.
		Assert.Equal (3, Application.loadedLevel);
		Play ("UIVehicleSelection", "click Back");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void CarPricesHideNextAndBrowsingWraps ()
	{
		// Browsing wraps both ways: LeftArrow from car 0 gives car 3, and Right from car 3 gives
		// car 0.
		Play ("UIVehicleSelection", "key LeftArrow");
		Assert.Equal (3, Pref ("CarNo"));
		Play (null, "click Right");
		Assert.Equal (0, Pref ("CarNo"));
		int[] prices = { 5000, 8000, 12000 };
		string[] shown = { "5,000", "8,000", "12,000" };
		// Each pass moves to the next car with one coin too few, which hides Next and shows the
		// price, then adds the missing coin; a single frame (0.04 s rounds to one) is enough for
		// Next to come back.
		for (int car = 0; car < 3; car++) {
			PlayerPrefs.SetInt ("GameScore", prices [car] - 1);
			Play (null, "click Right");
			Assert.False (Shown ("Next"));
			Assert.Equal ("Unlock this Car with " + shown [car] + "$.", Text ("carCoinText"));
			PlayerPrefs.SetInt ("GameScore", prices [car]);
			Play (null, "wait 0.04");
			Assert.True (Shown ("Next"));
		}
	}

	[Fact]
	public void PickerUnlocksAndOpensLevels ()
	{
		Play ("UILevelSelection");
		// A fresh save unlocks only level 1, so the first Lock in creation order is the one under
		// Level2.
		Assert.Equal (1, Pref ("unlockedLevels"));
		Assert.Equal ("Level2", Place ("Lock").parent.name);
		PlayerPrefs.SetInt ("unlockedLevels", 3);
		// With three levels unlocked, the locks on Level2 and Level3 are gone and Level4 holds the
		// first one; Icon3 logs its store link once.
		Play ("UILevelSelection", "click Icon3", "click Career");
		Assert.Equal ("Level4", Place ("Lock").parent.name);
		Assert.Equal (1, Logged ("market://details?id=com.example.game.three"));
		Play (null, "click Level3");
		Assert.Equal ("Level3", Place ("Selected").parent.name);
		Play (null, "click Next");
		// Next with Level3 selected stores that level and loads build index 7, which is Level3 in
		// the scene list. FreeMode is index 4, and Back goes to the vehicle selection at index 2.
		Assert.Equal (3, Pref ("levelNumber"));
		Assert.Equal (7, Application.loadedLevel);
		Play ("UILevelSelection", "click FreeMode");
		Assert.Equal (4, Application.loadedLevel);
		Play ("UILevelSelection", "click Back");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void LockedLevelOnlyMovesTheHighlight ()
	{
		// Next with no level chosen stays on the picker. Clicking the locked Level2 moves the
		// highlight there, but Next still loads nothing and no loading screen appears.
		Play ("UILevelSelection", "click Next", "click Level2", "click Next");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (0, Pref ("levelNumber"));
		Assert.False (Shown ("loadingScreen"));
		Assert.Equal ("Level2", Place ("Selected").parent.name);
		// Selecting another level clears the earlier highlight.
		Play (null, "click Level1");
		Assert.False (Place ("Level2").FindChild ("Selected").gameObject.activeSelf);
		PlayerPrefs.SetInt ("unlockedLevels", 10);
		Play ("UILevelSelection", "click Level7", "click Next");
		// With all ten levels unlocked, Level7 loads build index 11.
		Assert.Equal (11, Application.loadedLevel);
	}

	[Fact]
	public void DrivingThroughTheCheckpointsCompletesTheLevel ()
	{
		// CarNo 2 selects Car3, and 2.04 s is 61 frames.
		PlayerPrefs.SetInt ("CarNo", 2);
		PlayerPrefs.SetInt ("levelNumber", 1);
		Play ("Level1", "wait 2.04");
		Assert.True (Shown ("Car3") && !Shown ("Car1"));
		Assert.Equal ("0 : 57", Text ("timerText"));
		Play (null, route [0]);
		Assert.Equal (50, Pref ("GameScore"));
		Assert.Equal ("0 : 45", Text ("timerText"));
		Assert.True (Shown ("Checkpoint2") && !Shown ("Checkpoint1"));
		// The arrows stay at the origin, so their yaw points at Checkpoint2 at (100, 0, 200):
		// atan2(100, 200) is 26.57 degrees.
		Assert.Equal (26.57f, Place ("Arrow4").eulerAngles.y, 2);
		// The car stands at Checkpoint1's z of 100 facing yaw 0, so the camera is 7.4 behind it at
		// 92.6.
		Assert.Equal (92.6f, Place ("Camera").position.z, 3);
		Play (null, route [1], route [2]);
		Assert.True (Shown ("levelCompleted"));
		// The total is 150 for the route, 100 for level 1's bonus and 150 for the fastest star
		// bonus, the parts that the two tests below measure separately.
		Assert.Equal (150 + 100 + 150, Pref ("GameScore"));
		// In the stub, isPlaying means enabled and active, so these check that completion enabled
		// LevelComplete and stopped or hid Police1.
		Assert.True (GameObject.Find ("LevelComplete").GetComponent<AudioSource> ().isPlaying);
		Assert.False (GameObject.Find ("Police1").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void LevelBonusFollowsTheLevelNumber ()
	{
		// This is the bonus for each stored levelNumber from 0 to 11, the ends included. The scene
		// played is Level1 each time, so only the saved number changes.
		int[] bonus = { 0, 100, 200, 500, 800, 1000, 1500, 2000, 2000, 2500, 2500, 0 };
		for (int level = 0; level <= 11; level++) {
			// The completed flag is static and stays set from the previous pass, so it is cleared
			// here, as the constructor does.
			GamePlayValues.islevelCompleted = false;
			PlayerPrefs.SetInt ("GameScore", 0);
			PlayerPrefs.SetInt ("levelNumber", level);
			Play ("Level1", route);
			Assert.Equal ((150 + bonus [level]).ToString (), Text ("scoreText"));
		}
	}

	[Fact]
	public void StarBonusFollowsTheTimeTakenAndIsPaidOnce ()
	{
		// Drive sets the star limits to 1 and 2 minutes, and with no saved values levelNumber is
		// 0, which carries no level bonus. Counting one frame for each enter, the drives finish
		// about 59.6 s, 70.1 s and 130.1 s after the level starts, giving bonuses of 150, 250 and
		// 350 with two, one and no stars lit.
		Stars (new[] { "wait 50", route [0], "wait 9.5", route [1] }, 0, 150, "star2ON", "star3ON");
		Stars (new[] { "wait 50", route [0], "wait 20", route [1] }, 0, 250, "star3ON");
		Stars (new[] { "wait 50", route [0], "wait 40", route [1], "wait 40" }, 0, 350);
		// 2 : 10 lies between 1 : 30 and 2 : 30, though its seconds are below both.
		Stars (new[] { "wait 50", route [0], "wait 40", route [1], "wait 40" }, 30, 250, "star3ON");
	}

	static void Stars (string[] drive, int starSeconds, int bonus, params string[] stars)
	{
		// Each call starts over: the flag and the saved values are cleared before Level1 is
		// reloaded.
		GamePlayValues.islevelCompleted = false;
		PlayerPrefs.DeleteAll ();
		Play ("Level1");
		StarsController controller = GameObject.Find ("StarsController").GetComponent<StarsController> ();
		// The same number of seconds goes onto both the two-star and the three-star limit.
		controller.twoStarsec = controller.threeStarsec = starSeconds;
		Play (null, drive);
		// Finishing and then waiting one more second shows that the bonus is added once, not on
		// every frame after.
		Play (null, route [2], "wait 1");
		Assert.Equal (150 + bonus, Pref ("GameScore"));
		foreach (string star in new[] { "star1ON", "star2ON", "star3ON" })
			Assert.Equal (stars.Contains (star), Shown (star));
	}

	[Fact]
	public void CountdownBorrowsAMinuteAndFailsOnceAtZero ()
	{
		// After one frame the display reads 0 : 59.
		Play ("Level1", "wait 0.04");
		Assert.Equal ("0 : 59", Text ("timerText"));
		// 58.9 s more (1767 frames) does not yet reach the end; 0.2 s more (6 frames) does.
		Play (null, "wait 58.9");
		Assert.False (Shown ("levelFailed"));
		Play (null, "wait 0.2");
		Assert.True (Shown ("levelFailed") && !Shown ("timerText"));
		Assert.True (GameObject.Find ("LevelFail").GetComponent<AudioSource> ().isPlaying);
		// Respawn hides the failure panel, shows the timer again and leaves timeScale at 1. The
		// line "time end" is logged once, although frames keep running, and the interstitial is
		// shown twice.
		Play (null, "wait 1", "click Respawn", "wait 0.1");
		Assert.True (Shown ("timerText") && !Shown ("levelFailed"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Logged ("time end"));
		Assert.Equal (2, Logged ("showAdmobIntrestitial"));
	}

	[Fact]
	public void HudPausesAndLeavesTheLevel ()
	{
		Play ("Level1", "click Pause");
		// Pause stops time by setting timeScale to 0.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("gamePaused") && !Shown ("gamePlay"));
		Play (null, "click On");
		Assert.Equal ("MusicOff", GameObject.Find ("On").GetComponent<Button> ().image.overrideSprite.name);
		// The second click restores the on image. The two seconds that follow pass with a
		// deltaTime of zero, so the timer still reads 0 : 59 after Resume.
		Play (null, "click On", "wait 2");
		Assert.Equal ("MusicOn", GameObject.Find ("On").GetComponent<Button> ().image.overrideSprite.name);
		Play (null, "click Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("0 : 59", Text ("timerText"));
		// Restart reloads Level1, so the HUD shows gamePlay again and the pause panel is hidden.
		Play (null, "click MoreGames", "click Pause", "click Restart");
		Assert.Equal (1, Logged ("market://search?q=pub:Example Studio"));
		Assert.True (Shown ("gamePlay") && !Shown ("gamePaused"));
		Play (null, "click Pause", "click Menu");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void CompletedLevelRecordsProgress ()
	{
		PlayerPrefs.SetInt ("levelNumber", 1);
		Play ("Level1", route);
		// Completing level 1 saves level 2 as the next level and unlocks it; an unlock count that
		// is already higher, such as 5, is not lowered.
		Assert.Equal (2, Pref ("levelNumber"));
		Assert.Equal (2, Pref ("unlockedLevels"));
		PlayerPrefs.SetInt ("levelNumber", 1);
		PlayerPrefs.SetInt ("unlockedLevels", 5);
		Play (null, "click Restart");
		Play (null, route);
		Assert.Equal (5, Pref ("unlockedLevels"));
		PlayerPrefs.SetInt ("levelNumber", 10);
		Play (null, "click Restart");
		Play (null, route);
		Play (null, "click Next");
		Assert.Equal (3, Pref ("levelNumber"));
		// After level 10, Next goes to the level picker at index 3.
		Assert.Equal (3, Application.loadedLevel);
		Play ("Level3", route);
		Play (null, "click Menu");
		// FreeMode builds no checkpoints, so nothing completes it and the level number saved by
		// the Level3 run is left as it was.
		Play ("FreeMode", "wait 0.1");
		Assert.False (Shown ("levelCompleted"));
		Assert.Equal (4, Pref ("levelNumber"));
	}

	[Fact]
	public void ControlButtonsAndCameraPresets ()
	{
		// Choosing a control makes its own button non-interactable and turns the others back on.
		Play ("FreeMode", "click Pause", "click Buttons");
		Assert.False (Interactable ("Buttons"));
		Assert.True (Interactable ("Accelerometer"));
		Play (null, "click Accelerometer");
		Assert.True (Interactable ("Buttons") && !Interactable ("Accelerometer"));
		Play (null, "click Steering");
		Assert.True (Interactable ("Buttons") && Interactable ("Accelerometer"));
		Assert.True (GamePlayValues.isSteeringConrtol && !GamePlayValues.isButtonsConrtol && !GamePlayValues.isAccelerometerConrtol);
		Play (null, "click Resume");
		// With the car at the origin facing yaw 0, the camera sits at (−sin(yRotation)·distance,
		// height, −cos(yRotation)·distance). So x 9.13 means yRotation 270 at distance 9.13, −9.13
		// means 90, z 8.08 means 180 at 8.08, and z −13.4 and −7.4 mean 0. The sixth click returns
		// to the first preset, so five presets cycle.
		float[] x = { 9.13f, -9.13f, 0, 0, 0, 9.13f };
		float[] z = { 0, 0, 8.08f, -13.4f, -7.4f, 0 };
		for (int i = 0; i < 6; i++) {
			Play (null, "click Camera");
			Assert.Equal (x [i], Place ("Camera").position.x, 3);
			Assert.Equal (z [i], Place ("Camera").position.z, 3);
		}
	}

	[Fact]
	public void SoundSettingPausesPlayAndTogglesOnlyZeroAndOne ()
	{
		// Sound toggles MusicValue between 0 and 1 and pauses the audio while the value is 1; a
		// stored 2 is left alone, both in the level and in the menu.
		Play ("Level1", "wait 0.04");
		Assert.False (AudioListener.pause);
		Play (null, "click Sound");
		Assert.Equal (1, Pref ("MusicValue"));
		Assert.True (AudioListener.pause);
		Play (null, "click Sound");
		Assert.False (AudioListener.pause);
		PlayerPrefs.SetInt ("MusicValue", 2);
		Play (null, "click Sound");
		Assert.Equal (2, Pref ("MusicValue"));
		Play ("UIMainMenu", "click Sound");
		Assert.Equal (2, Pref ("MusicValue"));
	}

	[Fact]
	public void FreeDriveHasTheCarCameraAndHudOnly ()
	{
		PlayerPrefs.SetInt ("CarNo", 1);
		// CarNo 1 selects Car2, and the follow camera stands 7.4 behind it at the origin. Free
		// mode has neither a timer nor checkpoints.
		Play ("FreeMode", "wait 1");
		Assert.True (Shown ("Car2") && Shown ("gamePlay"));
		Assert.Equal (-7.4f, Place ("Camera").position.z, 3);
		Assert.False (Shown ("timerText") || Shown ("Checkpoint1"));
	}

	[Fact]
	public void HelpersFindInactiveObjectsByName ()
	{
		Play ("Level1");
		// Unlike GameObject.Find, Helpers.Find returns the inactive Car2, and it returns null for
		// a name that is not in the scene.
		Assert.False (((GameObject)Helpers.Find ("Car2", typeof (GameObject))).activeSelf);
		Assert.Null (Helpers.Find ("Car5", typeof (GameObject)));
		UnityEngine.Object[] restarts = Helpers.FindMultipleObjects ("Restart", typeof (Button));
		// The result has 100 slots, and only three are filled: the Restart buttons that Drive
		// builds on the paused, completed and failed panels.
		Assert.Equal (100, restarts.Length);
		Assert.Equal (3, restarts.Count (o => o != null));
	}
}
