using UnityEngine;

public class CameraCtl : MonoBehaviour
{
	// Name of the camera's start animation, played when the touch screen hands over to play.
	public const string ANI_START4 = "Start4";

	void Awake()
	{
		TagMgr.CameraCtl = this;
	}

	// Puts the camera at the player's start point before the chase camera takes over.
	public void SetPosRot( Transform t )
	{
		transform.position = t.position;
		transform.rotation = t.rotation;
	}
}
