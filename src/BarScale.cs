/*
 * Eases three UI bars toward their targets: each frame every bar's x scale moves toward MyPick,
 * MyBrake or MyPower by at most half a unit per second, with y and z fixed at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarScale : MonoBehaviour
{
	public RectTransform Pick;
	public RectTransform Brakes;
	public RectTransform Power;


	public float MyPick;
	public float MyBrake;
	public float MyPower ;

        
        void OnEnable()
	{
	}

	
        void Update()
	{
		// Step is deltaTime/2, so going from 0 to 1 takes two seconds.
		Pick.localScale = new Vector3 (Mathf.MoveTowards (Pick.localScale.x, MyPick, Time.deltaTime/2), 1, 1);
		Brakes.localScale = new Vector3 (Mathf.MoveTowards (Brakes.localScale.x, MyBrake, Time.deltaTime/2), 1, 1);
		Power.localScale = new Vector3 (Mathf.MoveTowards (Power.localScale.x, MyPower, Time.deltaTime/2), 1, 1);

	}


}
