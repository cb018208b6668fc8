/*
 * Handles a pass through a checkpoint: it resets the countdown on the TimeController, adds 50 to
 * the saved GameScore, swaps this checkpoint for the next and advances four direction pointers.
 * When the remaining count hits zero it adds a bonus chosen by levelNumber, raises the shared
 * completion flag, plays the completion sound and turns off one police car's audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointScript : MonoBehaviour {

	public GameObject policeCar1;
	public GameObject policeCar2;
	public GameObject policeCar3;
	public GameObject policeCar4;

	public Text GamePlayScore;
	int scoreValue;

	public TimeController tc;

	public TargetScript[] target;
	public GameObject currenntCheckpoint;
	public GameObject nextCheckpoint;

	/// <summary>
	/// Copied into the timer's seconds; its minutes are left as they are.
	/// </summary>
	public int SecondstoTarget;		//secods to finish target
	public int totalCheckpoints;

	public GameObject   LevelCompleteSound;

	// Use this for initialization
	void Start () 
	{
		// Found by name at start, so an object named LevelComplete with an AudioSource must be in
		// the scene before the level ends.
		LevelCompleteSound = GameObject.Find ("LevelComplete");
	}

	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag=="Player")
		{
			tc.secondsRemaining = SecondstoTarget;
			currenntCheckpoint.gameObject.SetActive(false);
			PlayerPrefs.SetInt("GameScore",PlayerPrefs.GetInt("GameScore")+50);
			scoreValue = PlayerPrefs.GetInt ("GameScore");
			GamePlayScore.text = scoreValue.ToString();
			nextCheckpoint.gameObject.SetActive(true);
			// Each TargetScript looks at target[i], so this moves all four to their next waypoint;
			// all four entries must be set.
			target [0].i++;
			target [1].i++;
			target [2].i++;
			target [3].i++;
			totalCheckpoints--;
		}

		// This test sits outside the player check, so it runs for any collider entering once the
		// count is zero.
		if(totalCheckpoints == 0) 
		{
			print("Level Completed");
			// Bonus by level, e.g. level 3 with a score of 450 gives 950; levels outside 1 to 10
			// get nothing.
			if(PlayerPrefs.GetInt("levelNumber")==1){
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 100);
			}
			else if(PlayerPrefs.GetInt("levelNumber")==2){
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") +200);
			}
			else if(PlayerPrefs.GetInt("levelNumber")==3){
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") +500);
			}
			else if (PlayerPrefs.GetInt ("levelNumber") == 4) {
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 800);
			}
			else if (PlayerPrefs.GetInt ("levelNumber") == 5) {
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 1000);
			}
			else if ( PlayerPrefs.GetInt ( "levelNumber" ) == 6 ) 
			{
				PlayerPrefs.SetInt ( "GameScore", PlayerPrefs.GetInt ( "GameScore" ) + 1500 );
			}
			else if (PlayerPrefs.GetInt ("levelNumber") == 7) 
			{
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 2000);
			}
			else if (PlayerPrefs.GetInt ("levelNumber") == 8) 
			{
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 2000);
			}
			else if (PlayerPrefs.GetInt ("levelNumber") == 9) 
			{
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 2500);
			}
			else if (PlayerPrefs.GetInt ("levelNumber") == 10) 
			{
				PlayerPrefs.SetInt ("GameScore", PlayerPrefs.GetInt ("GameScore") + 2500);
			}
			
			scoreValue = PlayerPrefs.GetInt ( "GameScore" );
			GamePlayScore.text =scoreValue.ToString();
			GamePlayValues.islevelCompleted = true;
			LevelCompleteSound.GetComponent<AudioSource> ().enabled = true;

			// Only the first active car in the order 1 to 4 has its AudioSource disabled.
			if (policeCar1.activeSelf)
			{
				policeCar1.GetComponent<AudioSource> ().enabled = false;
			} 
			else if (policeCar2.activeSelf)
			{
				policeCar2.GetComponent<AudioSource> ().enabled = false;
			} 
			else if (policeCar3.activeSelf)
			{
				policeCar3.GetComponent<AudioSource> ().enabled = false;
			} 
			else if (policeCar4.activeSelf)
			{
				policeCar4.GetComponent<AudioSource> ().enabled = false;
			}	
		}

	}
}
