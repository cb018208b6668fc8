using UnityEngine;

public class AudioListnerController : MonoBehaviour 
{
	int i;
	bool on = true;

	void  Awake ()
	{
	}
	void  Start ()
	{
	}

	void  Update ()
	{
		// MusicValue 1 means muted; any other value, including an unset key, plays all audio.
		if (PlayerPrefs.GetInt ("MusicValue") == 1)
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
	}
}
