/*
 * Applies the skybox material, fog color and terrain color stored at one shared index. An invalid
 * index only logs, and the terrain tint is skipped when there is no TerrainCtl.
 */
using UnityEngine;

public class SkyBoxMgr : SingletonGO<SkyBoxMgr> 
{
	public Material[] Objects;
	public Color[] FogColors;
	public Color[] TerrainColors;
	
	public void Create(int objectIdx)
	{
		// Only Objects.Length is checked, so FogColors and TerrainColors need at least as many
		// entries.
		if (objectIdx < Objects.Length && objectIdx > -1)
		{
			RenderSettings.skybox = Objects[objectIdx];
			RenderSettings.fogColor = FogColors[objectIdx];
			
			if(null != TagMgr.TerrainCtl)
			{
				TagMgr.TerrainCtl.ChangeColor(TerrainColors[objectIdx]);
			}
			else
			{
				Debug.Log("ERROR!! TERRAIN COLOR CHANGE");
			}
		}
		else
		{
			Debug.Log("SkyBoxMgr Create Idx Error!:: "+objectIdx.ToString());
		}
	}
}
