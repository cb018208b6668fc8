/*
 * Runs the in-level interface. Start caches the unlock count, current level and score. Update then
 * polls the shared GamePlayValues flags every frame and builds the pause, completed or failed
 * panel once, freezing time. The button handlers clear those flags and the one-shot latch before
 * resuming, reloading or leaving the scene. Other handlers switch the control mode flags, cycle
 * camera presets and toggle sound settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {

	public GameObject soundImg;
	public VehicleCamera vc;
	public Sprite[] musicImages;

	public GameObject gamePaused;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject gamePlay;

	public Text scoreText;
	public Text pausedScoreText;
	public Text failedScoreText;
	public Text completedScoreText;

	int scoreValue;
	/// <summary>
	/// Snapshots taken in Start; the completion branch advances progress from these values, not
	/// from fresh reads.
	/// </summary>
	int unLockedLevels, levelNo;
	/// <summary>
	/// Latch that lets a panel be set up once per event instead of every frame; each handler that
	/// closes a panel resets it.
	/// </summary>
	private bool isMessageShown = false;
	/// <summary>
	/// Camera preset to apply on the next camera click, cycling from 1 to 5.
	/// </summary>
	private int timesClick = 1;
	// Use this for initialization
	void Start () {
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		levelNo = PlayerPrefs.GetInt ("levelNumber");

		scoreValue = PlayerPrefs.GetInt ("GameScore");
		scoreText.text = scoreValue.ToString ();

		Time.timeScale = 1f;

		AdsManager.showAdmobIntrestitial ();
		AdsManager.loadAdmobIntrestitial ();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("MusicValue") == 1) {
			soundImg.gameObject.SetActive(false);
		}else if (PlayerPrefs.GetInt ("MusicValue") == 0) {
			soundImg.gameObject.SetActive(true);
				}
		
		// Pause is checked before completion and failure, and only one branch runs per frame.
		if (GamePlayValues.isGamePaused && !isMessageShown) {
			isMessageShown = true;
			// With time scale 0, Update still runs, so polling continues while the game is frozen.
			Time.timeScale = 0f;
			scoreValue = PlayerPrefs.GetInt ("GameScore");
			pausedScoreText.text = scoreValue.ToString ();
			gamePlay.SetActive (false);
			gamePaused.SetActive (true);
		}  else if(GamePlayValues.islevelCompleted && !isMessageShown){
			StartCoroutine(AdNetwork_Unity.ShowUnityVideo());
			isMessageShown = true;
			Time.timeScale = 0f;
			scoreValue = PlayerPrefs.GetInt ("GameScore");
			// Progress advances from the Start snapshot. Finishing level 3 with 3 unlocked stores
			// level 4 and unlocks 4, while replaying level 2 with 5 unlocked stores 3 and leaves
			// 5.
			PlayerPrefs.SetInt("levelNumber", levelNo + 1);
			if (levelNo + 1 > unLockedLevels) {

				PlayerPrefs.SetInt("unlockedLevels" , levelNo +1);
			}
			completedScoreText.text = scoreValue.ToString ();
			levelCompleted.SetActive (true);
		}else if(GamePlayValues.isLevelFailed && !isMessageShown){
			StartCoroutine(AdNetwork_Unity.ShowUnityVideo());
			isMessageShown = true;
			Time.timeScale = 0f;
			scoreValue = PlayerPrefs.GetInt ("GameScore");
			failedScoreText.text = scoreValue.ToString ();
			levelFailed.SetActive (true);
		}
	}

	/// <summary>
	/// Time scale stays 0 here; the main menu's Start sets it back to 1.
	/// </summary>
	public void OnMenuClick(){
		isMessageShown = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isLevelFailed = false;
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);

		Application.LoadLevel ("UIMainMenu");
	}
	
	/// <summary>
	/// The flags are shared and persist across scene loads, so they are cleared before the reload,
	/// or the reloaded level would show a panel again at once.
	/// </summary>
	public void OnRestartClick(){
		isMessageShown = false;
		Time.timeScale = 1f;
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);
		gamePlay.SetActive (true);
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isGamePaused = false;

		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnResumeClick(){
		isMessageShown = false;
		Time.timeScale = 1f;
		GamePlayValues.isGamePaused = false;
		gamePaused.SetActive (false);
		gamePlay.SetActive (true);
	}
	
	/// <summary>
	/// The three mode flags are kept mutually exclusive, and the active mode's button is disabled.
	/// GameObject.Find only finds active objects, so both named buttons must be active.
	/// </summary>
	public void OnButtonControlClick(){
		GamePlayValues.isButtonsConrtol = true;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = false;
		GameObject.Find("Buttons").GetComponent<Button>().interactable = false;
		GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
	}

	/// <summary>
	/// No steering button is looked up, so this mode leaves both found buttons enabled.
	/// </summary>
	public void OnSteeringControlClick(){
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isAccelerometerConrtol = false;
		GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
		GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
	}
	
	public void OnAccelerometerControlClick(){
		
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = true;
		GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
		GameObject.Find("Accelerometer").GetComponent<Button>().interactable = false;
	}
	
	public void OnMusicOnClick(){
	GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
	// musicImages needs at least two sprites: index 0 while music is on, index 1 while off.
	GameObject.Find("On").GetComponent<Button>().image.overrideSprite =  GamePlayValues.isMusicOn? musicImages[0]:musicImages[1];
	
	}



	public void OnMoreGamesClick(){
	Application.OpenURL("market://search?q=pub:Example Studio");
	}

	/// <summary>
	/// The level number was already advanced when the level was completed, so this mainly clears
	/// state and returns to the level selection scene.
	/// </summary>
	public void OnNextClick(){

		
		isMessageShown = false;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isLevelFailed = false;

		Time.timeScale = 1f;

		Debug.Log ("next = timescale 1");
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);
		gamePlay.SetActive (true);

		levelNo = PlayerPrefs.GetInt ("levelNumber");
		Debug.Log (levelNo + " ===== ");
		if (levelNo == 11) {
			PlayerPrefs.SetInt("levelNumber", 3);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		
		Application.LoadLevel ("UILevelSelection");
	}

	/// <summary>
	/// Only sets the flag; the next Update builds the pause panel and freezes time.
	/// </summary>
	public void OnPauseClick(){
		AdsManager.showChartboostIntrestitial ();
		AdsManager.loadChartboostIntrestitial ();
		GamePlayValues.isGamePaused = true;
	}

	public void OnCameraClick(){
		// Each click applies the preset for the current count and then advances it, so clicks
		// apply presets 1 through 5 in turn and the sixth starts over.
		if (timesClick == 1) {
			vc.distance = 9.13f;
			vc.height = 4.2f;
			vc.Angle = 13.1f;
			vc.yRotation = -90f;
			timesClick++;
		}else if (timesClick == 2) {
			vc.distance = 9.13f;
			vc.height = 4.2f;
			vc.Angle = 13.1f;
			vc.yRotation = 90f;
			timesClick++;
		}else if (timesClick == 3) {
			vc.distance = 8.08f;
			vc.height = 1.46f;
			vc.Angle = 20.9f;
			vc.yRotation = 180f;
			timesClick++;
		}else if (timesClick == 4) {
			vc.distance = 13.4f;
			vc.height = 1.2f;
			vc.Angle = 29.15f;
			vc.yRotation = 0f;
			timesClick++;
		}else if (timesClick == 5) {
			vc.distance = 7.4f;
			vc.height = 2.89f;
			vc.Angle = 6.67f;
			vc.yRotation = 0f;
			timesClick = 1;
		}
			

	}


	/// <summary>
	/// Respawn reloads the level the same way restart does, flags cleared.
	/// </summary>
	public void OnRespawnClick(){
		OnRestartClick ();
	}

	public void OnPanelCrossDown () {
		
	}

	/// <summary>
	/// Same 0/1 toggle as the main menu; other stored values are left unchanged.
	/// </summary>
	public void OnSoundClick(){
		Debug.Log ("Sound btn dwn");
		if (PlayerPrefs.GetInt ("MusicValue") == 1) {
			Debug.Log ("ON");
			soundImg.gameObject.SetActive (false);
			PlayerPrefs.SetInt("MusicValue",0);
		}else if (PlayerPrefs.GetInt ("MusicValue") == 0) {
			Debug.Log ("OFF");
			soundImg.gameObject.SetActive(true);
			Debug.Log ("Music value == 0, then 1");
				PlayerPrefs.SetInt ("MusicValue", 1);
			
		}

	}

}
