/*
 * Each frame, after movement, moves the object onto the player's airplane while keeping its own
 * rotation.
 */
using UnityEngine;

public class EffectToPlayer : MonoBehaviour 
{
	void LateUpdate()
	{
		if( TagMgr.AirplaneCtl != null )
		{
			transform.position = TagMgr.AirplaneCtl.transform.position;
		}
	}

}
