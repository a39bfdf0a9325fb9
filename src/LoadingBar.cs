using UnityEngine;

public class LoadingBar : MonoBehaviour
{
	public Texture iOS;
	
	private float m_fElapsedTimer;
	
	void Awake () 
	{
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// The increment grows every frame, so each frame rotates further than the last and the
		// spin keeps speeding up. The step is per frame, not per second, so it is frame-rate
		// dependent.
		m_fElapsedTimer += (float)0.5;
		transform.Rotate(0f,0f,m_fElapsedTimer);
	}
}
