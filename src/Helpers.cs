/*
 * Looks up Unity objects by exact name among everything FindObjectsOfTypeAll returns for a type,
 * inactive objects included; Find returns the first match or null.
 */
using System;
using UnityEngine;

public class Helpers
{
	
	public static UnityEngine.Object Find(string name, Type type)
	{
		UnityEngine.Object[] obj = Resources.FindObjectsOfTypeAll(type);
		foreach (UnityEngine.Object o in obj)
		{
			if (o.name == name)
			{
				return o;
			}
		}
		return null;
	}
	
	public static UnityEngine.Object[] FindMultipleObjects(string name, Type type)
	{
		// Matches fill from index 0; slots past the last match stay null.
		UnityEngine.Object[] tempObject=new UnityEngine.Object[100];
		UnityEngine.Object[] obj = Resources.FindObjectsOfTypeAll(type);
		int i = 0;
		foreach (UnityEngine.Object o in obj)
		{
			if (o.name == name)
			{
				tempObject[i] = o;
				i++;
			}			
		}
		if(tempObject.Length == 0){
			return null;
		}else{
			return tempObject;			
		}
	}

}
