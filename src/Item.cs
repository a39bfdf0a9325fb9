/*
 * Pressing this item shows its table name and description in the shared popup; releasing hides it.
 */
using UnityEngine;
using GAMMgr;
using AssemblyCSharp;
using EnumMgr;

public class Item : MonoBehaviour
{
    public int itemIdx;

    void OnPress(bool isPressed)
    {
        if (isPressed) TagMgr.Item_Popup.ShowInfo(itemIdx);
        else TagMgr.Item_Popup.Hide();
    }
}
