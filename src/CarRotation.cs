/*
 * Turns the object about its y axis by rotationSpeed degrees each frame, so spin rate follows
 * frame rate.
 */
using UnityEngine;

public class CarRotation : MonoBehaviour
{
	public UICameraSwipe  SwipeScript;                                                                    
	public float rotationSpeed;
	
        
        void Update()
	{
		transform.Rotate (0, rotationSpeed, 0);
	}

	void OnDisable()
	{
	}
}
