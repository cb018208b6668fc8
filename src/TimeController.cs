/*
 * Runs the level countdown: an invoke each second after a one-second delay lowers
 * secondsRemaining, and Update borrows a minute at zero seconds, shows "m : s", and at 0:00 sets
 * the failed flag, plays the fail sound and hides the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {

	public GameObject LvlFailSound;

	public Text timerText;
	public float secondsRemaining;
	public float minuites;
	public bool isLvlfld;
	public bool isInokeRepeating = true;

	// Use this for initialization
	void Start () 
	{
		LvlFailSound = GameObject.Find ("LevelFail");
		InvokeRepeating("secondsTimeRemaining",1,1);
	}
	
	// Update is called once per frame
	void Update () 
	{
			isInokeRepeating = false;
		if(secondsRemaining == 0 && minuites != 0)
		{
			// Example: 1 : 0 becomes 0 : 59.
			minuites = minuites - 1;
			secondsRemaining =59;
		}
		if(minuites==0 && secondsRemaining ==0 && isLvlfld==false)
		{
			print ( "time end" );
			GamePlayValues.isLevelFailed = true;
			LvlFailSound.GetComponent<AudioSource> ().enabled = true;	
			timerText.gameObject.SetActive(false);
			// Latched so failure fires only once.
			isLvlfld  = true;
		}
		timerText.text = minuites + " : "+ secondsRemaining.ToString();
	}

	void secondsTimeRemaining()
	{
		secondsRemaining =secondsRemaining - 1;
	}

}
