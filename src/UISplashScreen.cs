using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the splash for two seconds, then opens the main menu.
/// </summary>
public class UISplashScreen : MonoBehaviour {


	// Use this for initialization
	void Start () {
		StartCoroutine (NextScene (2.0f));
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator NextScene(float waitTime){
		// WaitForSeconds uses scaled time, so a timeScale of 0 would stall it.
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel ("UIMainMenu");
	}

}
