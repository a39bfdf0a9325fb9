/*
 * Registers itself in TagMgr on Start. SetCloudColor caches the child renderers on first call,
 * then sets each material's _TintColor to the main-menu or store color.
 */
using UnityEngine;

public class MSCloudCtl : MonoBehaviour 
{
	private Renderer[] rend;
	public Color mainColor = new Color32(0x78,0x78,0x78,0x5A);
	public Color storeColor = new Color32(0x67,0x58,0x44,0x34);


	void Start()
    {
        TagMgr.MSCloudCtl = this;
    }

	public void SetCloudColor(bool isMainMenu)
	{
		if (rend == null)
		{
			rend = gameObject.GetComponentsInChildren<Renderer>();
		}
		
		for (int i = 0; i < rend.Length; i++)
		{
			rend[i].material.SetColor("_TintColor", isMainMenu == true ? mainColor : storeColor);
		}
	}
}
