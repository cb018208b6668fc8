/*
 * Runs the main menu. On start it calls AdsManager to show an interstitial and load another, seeds
 * the score, and sets the global audio pause from the saved music setting. Each frame it reacts to
 * Escape and mirrors "MusicValue" onto the sound icon. The buttons change scenes, toggle that
 * value, or swap the game panel for an exit confirmation panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIMainMenu : MonoBehaviour {

	public GameObject exitPanel;
	public GameObject gamePanel;
	public GameObject soundImg;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;

		AdsManager.showStartAppIntrestitial ();
		AdsManager.loadStartAppIntrestitial ();

		// GetInt returns 0 for a missing key, so the first run starts with 350, as does any saved
		// score of exactly 0.
		if (PlayerPrefs.GetInt ("GameScore") == 0) {
			PlayerPrefs.SetInt("GameScore",350);
			Debug.Log ("Score ====");
		}

		if (PlayerPrefs.GetInt ("MusicValue") == 1) {
			if(!audio.isPlaying){
				AudioListener.pause = true;
			}
		}else {
			AudioListener.pause = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// GetKeyDown is true only on the frame the key goes down, so one press shows one ad.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			AdsManager.showStartAppIntrestitial ();
			gamePanel.SetActive(false);
			exitPanel.SetActive(true);
		}

		// Values other than 0 and 1 leave the icon as it is.
		if (PlayerPrefs.GetInt ("MusicValue") == 1) {
			soundImg.gameObject.SetActive(false);
		}else if (PlayerPrefs.GetInt ("MusicValue") == 0) {
			soundImg.gameObject.SetActive(true);
				}

	

	}
	
	public void OnPlayClick(){

		Application.LoadLevel("UIVehicleSelection");
	}

	public void OnMoreGamesClick(){
		Application.OpenURL("market://search?q=pub:Example Studio");
	}
	
	public void OnRemoveAdsClick(){
		Application.LoadLevel("UIMainMenu");
	}

	public void OnSoundClick(){
		
		
		if (PlayerPrefs.GetInt ("MusicValue") == 1) {

			PlayerPrefs.SetInt("MusicValue",0);
			soundImg.gameObject.SetActive(true);
		}else if (PlayerPrefs.GetInt ("MusicValue") == 0) {
			PlayerPrefs.SetInt ("MusicValue", 1);
			soundImg.gameObject.SetActive(false);
		}
			
	}
	
	public void OnExitClick(){
		AdsManager.showStartAppIntrestitial ();
		gamePanel.SetActive(false);
		exitPanel.SetActive(true);
	}
	
	/// <summary>
	/// An ad was shown when the exit panel opened, so another is requested before returning to the
	/// game panel.
	/// </summary>
	public void OnNoClick(){
		AdsManager.loadStartAppIntrestitial ();

		exitPanel.SetActive(false);
		gamePanel.SetActive(true);
	}
	
	public void OnYesClick(){
		Application.Quit();
	}
}
