using UnityEngine;

public class TargetScript : MonoBehaviour 
{
	public Transform[] target;
	public int i=0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Index i is advanced by CheckPointScript and must stay within target.
		transform.LookAt( target [i]);
	}
}
