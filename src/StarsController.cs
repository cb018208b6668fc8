using UnityEngine;

/// <summary>
/// Counts elapsed play time and, once the level is completed, adds a star bonus chosen by that
/// time.
/// </summary>
public class StarsController : MonoBehaviour 
{
	public int threeStarmins = 0;
	public int threeStarsec= 0;

	public int twoStarmins = 0;
	public int twoStarsec= 0;

	float seconds= 0 ;
	float minuites= 0 ;

	public GameObject star1ON;
	public GameObject star2ON;
	public GameObject star3ON;

	// Use this for initialization
	void Start () 
	{
		// Adds one second each second, starting one second after Start.
		InvokeRepeating("secondsTimeElapsed",1,1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The count rolls over at 60, so each counted minute spans 60 ticks.
		if(seconds == 60)
		{
			minuites = minuites + 1;
			seconds =0;
		}
		// Bonuses are 350, 250 or 150 by the total time taken; the lower tiers also switch on
		// star3ON and star2ON.
		if(GamePlayValues.islevelCompleted == true)
		{
			float time = minuites * 60 + seconds;
			if(time >= threeStarmins * 60 + threeStarsec)
			{
				print("3 STARS =========");
				PlayerPrefs.SetInt ("GameScore",PlayerPrefs.GetInt("GameScore") + 350);
			}
			else if((time >= twoStarmins * 60 + twoStarsec) && (time < threeStarmins * 60 + threeStarsec))
			{
				print("2 STARS ======= ");
				star3ON.gameObject.SetActive(true);
				PlayerPrefs.SetInt ("GameScore",PlayerPrefs.GetInt("GameScore") + 250);
			}
			else if(time <= twoStarmins * 60 + twoStarsec)
			{
				print("1 STAR ========");
				star2ON.gameObject.SetActive(true);
				star3ON.gameObject.SetActive(true);
				PlayerPrefs.SetInt ("GameScore",PlayerPrefs.GetInt("GameScore") + 150);
			}	
			// Update goes on at timeScale 0, so the bonus is paid once and then this stops.
			enabled = false;
		}
	}

	void secondsTimeElapsed()
	{
		seconds =seconds + 1;
	}	
}
