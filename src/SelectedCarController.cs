/*
 * On Awake, unpauses audio, reads CarNo saved by the selection screen, activates that car and aims
 * the camera at it.
 */
using UnityEngine;

public class SelectedCarController : MonoBehaviour 
{

	public GameObject[] Cars;

	public VehicleCamera bc;

	// Use this for initialization
	void  Awake ()
	{
		AudioListener.pause = false;

		// An unset key reads as 0, giving car 0; values outside 0 to 3 activate nothing.
		int selected = PlayerPrefs.GetInt("CarNo");

		if (selected == 0)
		{
			Cars[0].SetActive(true);
			bc.target= Cars [0].transform;

		}
		else if (selected == 1)
		{
			Cars[1].SetActive(true);
			bc.target= Cars [1].transform;
			
		}
		else if (selected == 2)
		{
			Cars[2].SetActive(true);
			bc.target= Cars [2].transform;
			
		}
		
		else if(selected == 3)
		{
			Cars[3].SetActive(true);
			bc.target= Cars [3].transform;

		}
	}
	
	void  Update ()
	{
	}
}
