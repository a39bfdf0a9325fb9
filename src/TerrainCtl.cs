using UnityEngine;

public class TerrainCtl : MonoBehaviour
{
	void Awake()
	{
		TagMgr.TerrainCtl = this;
	}

	// Tints every renderer of the terrain with the sky's terrain color.
	public void ChangeColor( Color color )
	{
		Renderer[] rend = gameObject.GetComponentsInChildren<Renderer>();
		for( int i = 0; i < rend.Length; i++ )
		{
			rend[i].material.color = color;
		}
	}
}
