/*
 * Runs the level picker. At start it makes sure at least one level is unlocked and hides the lock
 * on each unlocked button. A level click moves the highlight and, for unlocked levels only, stores
 * the choice in PlayerPrefs. The next button then resets the shared gameplay flags and loads that
 * level's scene.
 */
using UnityEngine;



public class UILevelSelection : MonoBehaviour {


	public GameObject levelsSelection;
	public int totalLevels;

	public bool isLevelClicked = false;
	public GameObject loadingScreen;

	int unLockedLevels, levelNo, i;
	/// <summary>
	/// -1 means no button is highlighted yet; otherwise it holds the last clicked level number.
	/// </summary>
	int oldLevel = -1;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;

		AdsManager.showChartboostIntrestitial ();
		AdsManager.loadChartboostIntrestitial ();

		// GetInt returns 0 for a missing key, so a first run stores 1 and then reads it back.
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		if (unLockedLevels == 0) {
			PlayerPrefs.SetInt ("unlockedLevels", 1);
		}
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");

		// Child index is level minus one. With 3 unlocked, children 1 and 2 lose their lock, and
		// child 0 is left as placed.
		for (int i=1; i<unLockedLevels; i++) {
			levelsSelection.transform.GetChild (i).FindChild("Lock").gameObject.SetActive(false);
		}
		if (!AdsManager.isAdmobInterstitialLoaded()) {
			AdsManager.loadAdmobIntrestitial();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnLevelClick(int levelNo){
		levelsSelection.transform.GetChild (levelNo - 1).FindChild ("Selected").gameObject.SetActive (true);
		if(oldLevel == -1 || oldLevel != levelNo){
		if(oldLevel > -1){
			levelsSelection.transform.GetChild (oldLevel - 1).FindChild ("Selected").gameObject.SetActive (false);
		}
		oldLevel = levelNo;
		}
		// A locked level still takes the highlight but changes nothing stored, so an earlier
		// unlocked pick stays ready for the next button.
		if(levelNo <= unLockedLevels) {
			isLevelClicked = true;
			PlayerPrefs.SetInt("levelNumber",levelNo);
		}
	}

	public void OnNextClick(){
		if(isLevelClicked) {
			// These shared flags persist across scene loads, so they are cleared before the level
			// starts.
			GamePlayValues.isGamePaused = false;
			GamePlayValues.islevelCompleted = false;
			GamePlayValues.isLevelFailed = false;
			isLevelClicked = false;
			loadingScreen.SetActive (true);
			levelNo = PlayerPrefs.GetInt("levelNumber");
			if(levelNo >= 5)
			{
				Application.LoadLevel("Level3");
			}
			Application.LoadLevel("Level"+levelNo);
			Debug.Log ("levelNo = " + levelNo);
		}
	}

	public void OnBackClick(){
		Application.LoadLevel ("UIVehicleSelection");
	}
	
	public void OnCareerClick(){
	Application.LoadLevel("UILevelSelection");
	}

	public void OnFreeModeClick(){
		Application.LoadLevel("FreeMode");
	}


	public void OnImageClicked(int iconNo){
		if (iconNo == 1) {
			Application.OpenURL("market://details?id=com.example.game.one");
		}else if (iconNo == 2) {
			Application.OpenURL("market://details?id=com.example.game.two");
		}else if (iconNo == 3) {
			Application.OpenURL("market://details?id=com.example.game.three");
		}else if (iconNo == 4) {
			Application.OpenURL("market://details?id=com.example.game.four");
		}else if (iconNo == 5){
			Application.OpenURL("market://details?id=com.example.game.five");
		} 

	}

}
