/*
 * Each frame, after movement, turns the object to face the main camera if one exists.
 */
using UnityEngine;

public class EffectLookAtCamera : MonoBehaviour 
{
	void LateUpdate ()
	{
		Camera cam = Camera.main;
		if (cam != null)
		{
			transform.LookAt(Camera.main.transform.position );
		}
	}

}
