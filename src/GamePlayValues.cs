/*
 * Static flags read across scripts; CheckPointScript sets islevelCompleted and TimeController sets
 * isLevelFailed.
 */
using UnityEngine;

public class GamePlayValues : MonoBehaviour {
    public static bool isButtonsConrtol;
    public static bool isAccelerometerConrtol;
    public static bool isSteeringConrtol = true;
    public static bool isGamePaused;
    public static bool islevelCompleted;
    public static bool isLevelFailed;
	public static bool isMusicOn = true ;
}
