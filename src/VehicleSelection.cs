/*
 * Runs the car selection screen: one car in GOList shows at a time, arrow keys or buttons step
 * through them with wrap-around, and the shown index is saved as CarNo for the game scene. Each
 * frame it shows GameScore as coins and hides the Next button while the score is below that car's
 * price; the score is not deducted.
 */
using UnityEngine.UI;
using UnityEngine;

public class VehicleSelection : MonoBehaviour {

	public GameObject[] GOList;
	private int _currentID;
	private int selected;
	private int playerCoins;
	public GameObject btnNext;	
	public Text playerCoinText;
	public Text carCoinText;
	int scoreValue;

	void Start ()
	{
		// Each visit starts on car 0; the saved score is kept.
		PlayerPrefs.SetInt ("CarNo", 0);
		foreach (GameObject item in GOList){
			item.active = false;
		}
		ShowID(0);
	}

	public void ButtonBack(){
		Application.LoadLevel ("UIMainMenu");
	}

	public void ButtonNext(){
		Application.LoadLevel ("UILevelSelection");
	}

	void Update(){

		Debug.Log("CarNo. == "+PlayerPrefs.GetInt("CarNo") );
		selected = PlayerPrefs.GetInt("CarNo");
		scoreValue = PlayerPrefs.GetInt ("GameScore");
		playerCoinText.text = "Coins : " + scoreValue.ToString()+ "$";


		// Prices: car 1 needs 5000, car 2 needs 8000, car 3 needs 12000; car 0 is always open.
		if (selected == 0) {
				btnNext.gameObject.SetActive (true);
				carCoinText.text = string.Empty;

		} else if (selected == 1) {
			if ( PlayerPrefs.GetInt ( "GameScore" ) < 5000 )
			{
				btnNext.gameObject.SetActive (false);
				carCoinText.text = "Unlock this Car with 5,000$.";
			}
			else
			{
				carCoinText.text = "CONGRATULATIONS you have a New Car Now" ;
				btnNext.gameObject.SetActive (true);
			}

		} else if (selected == 2) {
			if ( PlayerPrefs.GetInt ( "GameScore" ) < 8000 )
			{
				btnNext.gameObject.SetActive (false);
				carCoinText.text = "Unlock this Car with 8,000$.";
			}
			else
			{
				carCoinText.text = "CONGRATULATIONS you have a New Car Now" ;
				btnNext.gameObject.SetActive (true);
			}

		} else if (selected == 3) {
			if ( PlayerPrefs.GetInt ( "GameScore" ) < 12000 )
			{
				btnNext.gameObject.SetActive (false);
				carCoinText.text = "Unlock this Car with 12,000$.";
			}
			else
			{
				carCoinText.text = "CONGRATULATIONS you have a New Car Now" ;
				btnNext.gameObject.SetActive (true);
			}

		}


		if (Input.GetKeyDown (KeyCode.RightArrow)) 
			ShowNext ();
		
		
		if (Input.GetKeyDown (KeyCode.LeftArrow)) 
			ShowPrevious ();
		
	}
	
	
	public void ShowNext()
	{
		ShowID ( _currentID+1);
	}
	
	
	public void ShowPrevious()
	{
		ShowID(_currentID-1);
	}
	
	
	void ShowID(int ID)
	{
		// Wraps both ways; with four cars, next from 3 gives 0 and previous from 0 gives 3.
		if (ID == GOList.Length) 
		{
			ID = 0;			
		}
		else if(ID <= -1)
		{
			ID = GOList.Length-1;
		}
		
		// Hides the old car before showing the new one; in Start _currentID is still 0, so car 0
		// ends up shown.
		GOList[_currentID].active = false;
		_currentID = ID;
		GOList [_currentID].active = true;

		PlayerPrefs.SetInt ("CarNo", _currentID);
	}
}
