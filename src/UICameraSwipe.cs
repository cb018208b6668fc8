/*
 * Turns the car models by touch: while a finger is down, the horizontal drag of touch 0 changes
 * one yaw applied to all six Vehicle entries. On the first touched frame the yaw is read from
 * Vehicle[0]; lifting every finger resets that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UICameraSwipe : MonoBehaviour 
{

	public  Transform[] Vehicle;

	float rotation;
	public bool StartTouching;
	bool FirstTime=true;
	void Start()
	{
    	
    
	}
	
	// Update is called once per frame
	void Update () 
	{
		

		
		if(Input.touchCount >0)
		{
			StartTouching =true;
		}
		else
		{
			StartTouching =false;
			FirstTime =true;
		}
		
		for (int i=0; i<Input.touchCount; i++) 
		{	
			if(FirstTime)
			{
				print("hello");
				rotation = Vehicle[0].eulerAngles.y;
				print(rotation);
				
				
				
			}
			FirstTime=false;
			// Runs once per touch yet always reads touch 0, so two fingers double the turn; a 10
			// pixel drag at deltaTime 0.02 gives -10 degrees.
			rotation += -Input.GetTouch (0).deltaPosition.x *Time.deltaTime*100/2;
			Vehicle[0].eulerAngles= new Vector3(0, rotation, 0);
			Vehicle[1].eulerAngles= new Vector3(0, rotation, 0);
			Vehicle[2].eulerAngles= new Vector3(0, rotation, 0);
			Vehicle[3].eulerAngles= new Vector3(0, rotation, 0);
			Vehicle[4].eulerAngles= new Vector3(0, rotation, 0);
			Vehicle[5].eulerAngles= new Vector3(0, rotation, 0);
			
			
		}

		
	}
}
