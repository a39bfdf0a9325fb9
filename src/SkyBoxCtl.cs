/*
 * Each frame copies the airplane's x and y rotation, keeping z at zero.
 */
using UnityEngine;

public class SkyBoxCtl : MonoBehaviour 
{
	public int tableIndex = -1;

	void Update()
	{
		transform.rotation = Quaternion.Euler(TagMgr.AirplaneCtl.m_vRot.x, TagMgr.AirplaneCtl.m_vRot.y, 0);
	}
}
