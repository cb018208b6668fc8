// Stand-in for the ad services' manager: no ad is ever loaded or shown, and each call logs its name.
using UnityEngine;

public class AdsManager
{
	public static void showChartboostIntrestitial () { Debug.Log ("showChartboostIntrestitial"); }
	public static void loadChartboostIntrestitial () { Debug.Log ("loadChartboostIntrestitial"); }
	public static void showAdmobIntrestitial () { Debug.Log ("showAdmobIntrestitial"); }
	public static void loadAdmobIntrestitial () { Debug.Log ("loadAdmobIntrestitial"); }
	public static void showStartAppIntrestitial () { Debug.Log ("showStartAppIntrestitial"); }
	public static void loadStartAppIntrestitial () { Debug.Log ("loadStartAppIntrestitial"); }

	public static bool isAdmobInterstitialLoaded ()
	{
		Debug.Log ("isAdmobInterstitialLoaded");
		return false;
	}
}
