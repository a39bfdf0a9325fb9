/*
 * Shared item tooltip that Start registers as TagMgr.Item_Popup. Showing and hiding only toggle
 * the UIPanel, so the object stays active and registered for Item to call.
 */
using UnityEngine;
using GAMMgr;
using AssemblyCSharp;
using EnumMgr;

public class Item_Popup : MonoBehaviour
{
    public UILabel itemName;
    public UILabel itemDesc;

	UIPanel panel;

    // Use this for initialization
    void Start()
    {
        TagMgr.Item_Popup = this;
		panel = gameObject.GetComponent<UIPanel>();
		panel.enabled = false;
    }

    public void ShowInfo(int idx)
    {
        itemName.text = TableMgr.Item_Info_Name(idx);
        itemDesc.text = TableMgr.Item_Info_Desc(idx);

		panel.enabled = true;
    }

	public void Hide()
	{
		panel.enabled = false;
	}
}
