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
		// Any value but 1, including an unset key, pauses all audio.
		if (PlayerPrefs.GetInt ("MusicValue") == 1)
		{
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = true;
		}
	}
}
