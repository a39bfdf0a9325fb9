using UnityEngine;

public class LoadingBar : MonoBehaviour
{
	public Texture iOS;
	
	private float m_fAngle;
	
	void Awake () 
	{
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// The angle grows by the same step every frame, so the spin keeps a steady rate. The step
		// is per frame, not per second, so it is frame-rate dependent.
		m_fAngle += 0.5f;
		transform.localRotation = Quaternion.Euler(0f,0f,m_fAngle);
	}
}
