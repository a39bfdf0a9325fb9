/*
 * When the soundEffect setting is 0, removes the first AudioSource found on the effect or its
 * children.
 */
using UnityEngine;

public class EffectCtl : MonoBehaviour
{
	public int tableIndex = -1;
	void Awake () 
	{
		if( TableMgr.soundEffect == 0 )
		{
			AudioSource a = gameObject.GetComponentInChildren<AudioSource>();
			if( a != null )
			{
				Destroy( a );
			}
		}
	}
}
