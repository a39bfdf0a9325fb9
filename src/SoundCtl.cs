/*
 * Destroys its GameObject once its AudioSource is neither looping nor playing.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class SoundCtl : MonoBehaviour 
{
	public int tableIndex = -1;
	
	void LateUpdate()
	{												
		if(!GetComponent<AudioSource>().loop && !GetComponent<AudioSource>().isPlaying)
		{			
			GameObject.DestroyObject(gameObject);						
		}
	}
}
