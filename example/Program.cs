// The start: plays the host's part. It builds each scene's objects in code, wired as the scene would
// wire them, and drives frames from commands typed one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The position in this array is the build index that Application.LoadLevel and loadedLevel
	/// use, and Build relies on the order: indices 0 to 3 are the four UI scenes, FreeMode at 4
	/// becomes driving level 0, and Level1 to Level10 at 5 to 14 become levels 1 to 10.
	/// </summary>
	static readonly string[] scenes = { "UISplashScreen", "UIMainMenu", "UIVehicleSelection", "UILevelSelection", "FreeMode",
		"Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };
	/// <summary>
	/// This is one simulated frame in seconds. The engine scales it by Time.timeScale, so frames
	/// run while the game is paused give a deltaTime of zero.
	/// </summary>
	const float frame = 1f / 30;

	/// <summary>
	/// Opens the splash scene, then runs one command per input line until Application.Quit sets the
	/// flag or the input ends.
	/// </summary>
	static void Main ()
	{
		Open (scenes [0]);
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>
	/// The scene list and the builder are set before Engine.Load, which clears every object and job
	/// and then calls Build with the scene's index. Resetting the quit flag lets a caller open a
	/// scene again after the game has quit.
	/// </summary>
	public static void Open (string scene)
	{
		Application.levels = scenes;
		Application.build = Build;
		Application.quit = false;
		Engine.Load (Array.IndexOf (scenes, scene));
	}

	/// <summary>
	/// Runs one typed command; false once the game has quit.
	/// </summary>
	public static bool Command (string line)
	{
		// The line is split at the first space only, so the argument may itself contain spaces; a
		// bare word gives a null argument.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1] : null;
		KeyCode key;
		float number;
		// Each branch that changes input or time ends by running frames. The wait command rounds
		// seconds to a count of frames, so "wait 1.9" runs 57 frames and "wait 0.04" runs one (1.2
		// rounds to 1), and it stops early if the game quits. An argument that fails to parse
		// falls through to the usage line.
		if (words [0] == "show")
			Show (arg);
		else if (words [0] == "click" && arg != null)
			Click (arg);
		else if (words [0] == "key" && Enum.TryParse (arg, out key)) {
			// The key is seen for one frame only, because Engine.Frame clears Input.key after
			// LateUpdate; a longer press needs repeated commands.
			Input.key = key;
			Engine.Frame (frame);
		} else if (words [0] == "touch" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
			// This makes a single touch with a horizontal drag of DX. The number is parsed with
			// the invariant culture so a decimal point works under any locale, and the touch is
			// cleared after the frame, like the key.
			Input.touches = new[] { new Touch { deltaPosition = new Vector2 (number, 0) } };
			Engine.Frame (frame);
		} else if (words [0] == "enter" && arg != null)
			Enter (arg);
		else if (words [0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			for (int i = (int)Math.Round (number / frame); i > 0 && !Application.quit; i--)
				Engine.Frame (frame);
		else
			Console.WriteLine ("commands: click NAME, key Escape|LeftArrow|RightArrow, touch DX, enter NAME, wait SECONDS, show [NAME]");
		// The flag is read after the frames, so a click that quits the game already reports false.
		return !Application.quit;
	}

	static void Click (string name)
	{
		// List.Find returns the first match in creation order, and only active objects that carry
		// a Button count. A name shared by several panels, such as Restart in the driving HUD,
		// therefore resolves to whichever of those panels is showing.
		GameObject found = Engine.objects.Find (o => o.name == name && o.activeInHierarchy && o.GetComponent<Button> () != null);
		if (found == null) {
			Console.WriteLine ("no active button " + name);
			return;
		}
		Button button = found.GetComponent<Button> ();
		if (button.interactable)
			button.onClick.Invoke ();
		else
			Console.WriteLine (name + " is not interactable");
		// A frame runs even when the button was not interactable. Any LoadLevel requested by the
		// handler takes effect at the end of this frame.
		Engine.Frame (frame);
	}

	static void Enter (string name)
	{
		// The car is the first active object tagged Player, in creation order; the target can be
		// any active object with that name.
		GameObject car = Engine.objects.Find (o => o.tag == "Player" && o.activeInHierarchy);
		GameObject target = GameObject.Find (name);
		if (car == null || target == null) {
			Console.WriteLine ("no active car or object " + name);
			return;
		}
		// The car is moved before the trigger is sent, so this frame's LateUpdate, including the
		// follow camera's, already sees it at the target.
		car.transform.position = target.transform.position;
		// This imitates a trigger contact: every MonoBehaviour on the target receives
		// OnTriggerEnter with the car's Collider. The list is copied first, so a handler that adds
		// components cannot change it during the loop.
		foreach (Component c in target.components.ToArray ())
			if (c is MonoBehaviour)
				((MonoBehaviour)c).Send ("OnTriggerEnter", car.GetComponent<Collider> ());
		Engine.Frame (frame);
	}

	static void Show (string name)
	{
		// With a name, prints the transform of the first active object of that name. With no name,
		// prints the scene's name, timeScale and the audio pause flag, and then the active tree
		// under each root.
		if (name != null) {
			GameObject found = GameObject.Find (name);
			if (found == null)
				Console.WriteLine ("no active object " + name);
			else
				Console.WriteLine (name + " position " + found.transform.position + " eulerAngles " + found.transform.eulerAngles + " localScale " + found.transform.localScale);
			return;
		}
		Console.WriteLine (scenes [Application.loadedLevel] + ", timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause);
		foreach (GameObject o in Engine.objects)
			if (o.transform.parent == null)
				Print (o.transform, "  ");
	}

	static void Print (Transform t, string indent)
	{
		// An inactive object hides its whole subtree, which matches activeInHierarchy for its
		// children.
		if (!t.gameObject.activeSelf)
			return;
		string line = indent + t.name;
		Text text = t.GetComponent<Text> ();
		Button button = t.GetComponent<Button> ();
		if (text != null)
			line += ": " + text.text;
		if (button != null && !button.interactable)
			line += " (not interactable)";
		// The sprite's name shows which image a toggle button displays, such as MusicOn or
		// MusicOff on the pause panel.
		if (button != null && button.image.overrideSprite != null)
			line += " [" + button.image.overrideSprite.name + "]";
		Console.WriteLine (line);
		foreach (Transform child in t.children)
			Print (child, indent + "  ");
	}

	/// <summary>
	/// The parent is set before SetActive. During Build the engine's loading flag keeps SetActive
	/// from waking scripts, and Load wakes them all once the scene is complete.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// The object takes the same name as its component, so commands and GameObject.Find reach the
	/// component by that name.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new ()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Each labelled button becomes a child of the panel with its click wired to the action, so
	/// hiding the panel hides all of its buttons.
	/// </summary>
	static GameObject Panel (string name, bool active, params (string name, UnityAction click)[] buttons)
	{
		GameObject panel = Make (name, null, active);
		foreach ((string name, UnityAction click) b in buttons)
			Add<Button> (b.name, panel).onClick.AddListener (b.click);
		return panel;
	}

	/// <summary>
	/// Engine.Load calls this with the build index while its loading flag is set.
	/// </summary>
	static void Build (int scene)
	{
		if (scene == 0)
			Add<UISplashScreen> ("SplashScreen");
		else if (scene == 1)
			Menu ();
		else if (scene == 2)
			Showroom ();
		else if (scene == 3)
			Picker ();
		else
			Drive (scene - 4);
	}

	static void Menu ()
	{
		UIMainMenu menu = Add<UIMainMenu> ("MainMenu");
		menu.gameObject.AddComponent<AudioSource> ();
		menu.gamePanel = Panel ("gamePanel", true, ("Play", menu.OnPlayClick), ("MoreGames", menu.OnMoreGamesClick),
			("RemoveAds", menu.OnRemoveAdsClick), ("Sound", menu.OnSoundClick), ("Exit", menu.OnExitClick));
		menu.exitPanel = Panel ("exitPanel", false, ("No", menu.OnNoClick), ("Yes", menu.OnYesClick));
		// As a child of gamePanel, soundImg is hidden along with it whenever gamePanel is hidden.
		menu.soundImg = Make ("soundImg", menu.gamePanel);
	}

	static void Showroom ()
	{
		VehicleSelection selection = Add<VehicleSelection> ("VehicleSelection");
		UICameraSwipe swipe = Add<UICameraSwipe> ("CameraSwipe");
		GameObject stats = Make ("Stats");
		// The three stat bars are shared by all four cars, and each car's BarScale holds its own
		// target values for them.
		RectTransform[] bars = new RectTransform[3];
		string[] barNames = { "Pick", "Brakes", "Power" };
		for (int i = 0; i < 3; i++) {
			// Adding a RectTransform replaces the object's default Transform, so the bar serves
			// both as the component and as the object's transform.
			bars [i] = new GameObject (barNames [i]).AddComponent<RectTransform> ();
			bars [i].parent = stats.transform;
		}
		selection.GOList = new GameObject[4];
		swipe.Vehicle = new Transform[6];
		for (int i = 0; i < 4; i++) {
			GameObject car = Make ("Car" + (i + 1));
			CarRotation rotation = car.AddComponent<CarRotation> ();
			rotation.SwipeScript = swipe;
			rotation.rotationSpeed = 1;
			BarScale bar = car.AddComponent<BarScale> ();
			bar.Pick = bars [0];
			bar.Brakes = bars [1];
			bar.Power = bars [2];
			// For car index 2 (Car3) these give Pick 0.8, Brake 0.5 and Power 0.7; the step of 0.2
			// spaces the four cars evenly.
			bar.MyPick = 0.4f + 0.2f * i;
			bar.MyBrake = 0.9f - 0.2f * i;
			bar.MyPower = 0.3f + 0.2f * i;
			selection.GOList [i] = car;
			swipe.Vehicle [i] = car.transform;
		}
		// Slots 4 and 5, after the four cars, hold the turntable and the garage.
		swipe.Vehicle [4] = Make ("Turntable").transform;
		swipe.Vehicle [5] = Make ("Garage").transform;
		GameObject buttons = Panel ("Buttons", true, ("Back", selection.ButtonBack), ("Next", selection.ButtonNext),
			("Right", selection.ShowNext), ("Left", selection.ShowPrevious));
		// Next is found by name among the panel's children, so its label must match the tuple
		// above.
		selection.btnNext = buttons.transform.FindChild ("Next").gameObject;
		selection.playerCoinText = Add<Text> ("playerCoinText");
		selection.carCoinText = Add<Text> ("carCoinText");
	}

	static void Picker ()
	{
		UILevelSelection picker = Add<UILevelSelection> ("LevelSelection");
		picker.totalLevels = 10;
		picker.loadingScreen = Make ("loadingScreen", null, false);
		picker.levelsSelection = Make ("levelsSelection");
		for (int i = 1; i <= 10; i++) {
			// This gives a separate copy of i for each pass. A lambda in a for loop captures the
			// single loop variable, so without the copy every button would pass 11.
			int level = i;
			Button button = Add<Button> ("Level" + i, picker.levelsSelection);
			button.onClick.AddListener (() => picker.OnLevelClick (level));
			// Level 1 is always open, so it has no lock.
			if (i > 1)
				Make ("Lock", button.gameObject);
			// Each level button gets a Selected child, inactive at first, that serves as its
			// highlight.
			Make ("Selected", button.gameObject, false);
		}
		GameObject buttons = Panel ("Buttons", true, ("Next", picker.OnNextClick), ("Back", picker.OnBackClick),
			("Career", picker.OnCareerClick), ("FreeMode", picker.OnFreeModeClick));
		for (int i = 1; i <= 5; i++) {
			// The same per-pass copy as for the level buttons.
			int icon = i;
			Add<Button> ("Icon" + i, buttons).onClick.AddListener (() => picker.OnImageClicked (icon));
		}
	}

	/// <summary>
	/// FreeMode is level 0: the car, camera and HUD, without the timer, checkpoints and stars.
	/// </summary>
	static void Drive (int level)
	{
		if (level > 0) {
			// Built before the HUD so that the star bonus is in the score that the completed panel shows.
			StarsController stars = Add<StarsController> ("StarsController");
			stars.star1ON = Make ("star1ON", null, false);
			stars.star2ON = Make ("star2ON", null, false);
			stars.star3ON = Make ("star3ON", null, false);
			stars.threeStarmins = 2;
			stars.twoStarmins = 1;
		}
		// All four cars start inactive, tagged Player and carrying a Collider; Enter uses these to
		// find the car and to pass it to triggers.
		SelectedCarController selected = Add<SelectedCarController> ("SelectedCarController");
		selected.Cars = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			selected.Cars [i] = Make ("Car" + (i + 1), null, false);
			selected.Cars [i].tag = "Player";
			selected.Cars [i].AddComponent<Collider> ();
		}
		selected.bc = Add<VehicleCamera> ("Camera");
		selected.bc.gameObject.AddComponent<AudioListnerController> ();

		UINController hud = Add<UINController> ("HUD");
		// The HUD gets the same camera that the car controller holds.
		hud.vc = selected.bc;
		hud.soundImg = Make ("soundImg");
		// Index 0 is the music-on image and index 1 the music-off image.
		hud.musicImages = new[] { new Sprite { name = "MusicOn" }, new Sprite { name = "MusicOff" } };
		hud.gamePlay = Panel ("gamePlay", true, ("Pause", hud.OnPauseClick), ("Camera", hud.OnCameraClick),
			("Sound", hud.OnSoundClick), ("MoreGames", hud.OnMoreGamesClick));
		hud.scoreText = Add<Text> ("scoreText", hud.gamePlay);
		hud.gamePaused = Panel ("gamePaused", false, ("Resume", hud.OnResumeClick), ("Restart", hud.OnRestartClick),
			("Menu", hud.OnMenuClick), ("Buttons", hud.OnButtonControlClick), ("Steering", hud.OnSteeringControlClick),
			("Accelerometer", hud.OnAccelerometerControlClick), ("On", hud.OnMusicOnClick));
		hud.pausedScoreText = Add<Text> ("pausedScoreText", hud.gamePaused);
		hud.levelCompleted = Panel ("levelCompleted", false, ("Next", hud.OnNextClick), ("Restart", hud.OnRestartClick),
			("Menu", hud.OnMenuClick));
		hud.completedScoreText = Add<Text> ("completedScoreText", hud.levelCompleted);
		hud.levelFailed = Panel ("levelFailed", false, ("Respawn", hud.OnRespawnClick), ("Restart", hud.OnRestartClick),
			("Menu", hud.OnMenuClick));
		hud.failedScoreText = Add<Text> ("failedScoreText", hud.levelFailed);
		if (level > 0)
			Route (hud.scoreText);
	}

	static void Route (Text score)
	{
		TimeController timer = Add<TimeController> ("TimeController");
		timer.timerText = Add<Text> ("timerText");
		// The countdown starts from one minute.
		timer.minuites = 1;
		// The level sounds start disabled, so the stub's isPlaying stays false until a script
		// enables them.
		Add<AudioSource> ("LevelComplete").enabled = false;
		Add<AudioSource> ("LevelFail").enabled = false;
		GameObject[] police = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Only the first police car starts active.
			police [i] = Make ("Police" + (i + 1), null, i == 0);
			police [i].AddComponent<AudioSource> ();
		}
		// The finish starts hidden at z 400, beyond the last checkpoint.
		GameObject finish = Make ("Finish", null, false);
		finish.transform.position = new Vector3 (0, 0, 400);
		CheckPointScript[] points = new CheckPointScript[3];
		Transform[] route = new Transform[4];
		for (int i = 0; i < 3; i++) {
			points [i] = Make ("Checkpoint" + (i + 1), null, i == 0).AddComponent<CheckPointScript> ();
			// The checkpoints zigzag to (0,0,100), (100,0,200) and (0,0,300); only the first
			// starts active.
			points [i].transform.position = new Vector3 (i % 2 * 100, 0, 100 * (i + 1));
			route [i] = points [i].transform;
		}
		route [3] = finish.transform;
		TargetScript[] arrows = new TargetScript[4];
		for (int i = 0; i < 4; i++) {
			arrows [i] = Add<TargetScript> ("Arrow" + (i + 1));
			// All four arrows share one array: the three checkpoints, then the finish.
			arrows [i].target = route;
		}
		for (int i = 0; i < 3; i++) {
			CheckPointScript point = points [i];
			point.policeCar1 = police [0];
			point.policeCar2 = police [1];
			point.policeCar3 = police [2];
			point.policeCar4 = police [3];
			point.GamePlayScore = score;
			point.tc = timer;
			point.target = arrows;
			point.currenntCheckpoint = point.gameObject;
			// Each checkpoint points to the next one, and the last points to the finish.
			point.nextCheckpoint = i < 2 ? points [i + 1].gameObject : finish;
			point.SecondstoTarget = 45;
			// This counts down 3, 2, 1: the number of checkpoints left, including this one.
			point.totalCheckpoints = 3 - i;
		}
	}
}
