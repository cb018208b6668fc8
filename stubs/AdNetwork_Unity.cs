// Stand-in for the video ad network: no video is ever shown, so the call logs its name and ends at once.
using System.Collections;
using UnityEngine;

public class AdNetwork_Unity
{
	public static IEnumerator ShowUnityVideo ()
	{
		Debug.Log ("ShowUnityVideo");
		yield break;
	}
}
