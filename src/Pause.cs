/*
 * Fills the pause panel's texts. Each frame, it also shows or hides the buyOff overlay for the
 * consumable at index idx, based on the state of the player's plane. idx is a public static reset
 * to 3 on Start; TextUpdate reads it to refresh the item name and description.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    public UILabel itemTitle;
    public UILabel itemInfo;
    public UILabel gyroSet;
    public UILabel AbortMission;
    public UILabel continueLable;
    public UILabel buy;
    public UILabel VirtualPADSetting;

    public GameObject buyOff;

    /// <summary>
    /// Index into TableMgr.item_consumable, shared by every Pause instance.
    /// </summary>
    public static int idx = 3;

    void Awake () {
        TagMgr.Pause = this; 
    }

    void Start () {
        idx = 3;
        buyOff.SetActive(false);

        TextUpdate();
    }

    public void TextUpdate() {
        itemTitle.text = TableMgr.Item_Consumable_Name(idx);
        itemInfo.text = TableMgr.Item_Consumable_Desc(idx);
        gyroSet.text = TableMgr.Text_UIGetText(108);
        AbortMission.text = TableMgr.Text_UIGetText(50);
        continueLable.text = TableMgr.Text_UIGetText(51);
        buy.text = TableMgr.Text_UIGetText(106);
        VirtualPADSetting.text = TableMgr.Text_UIGetText(173);
    }

    void Update () {
        Item_Re(idx);
    }

    void Item_Re(int index) {
        int moneyG = TableMgr.item_consumable[index].PriceGold;
        int moneyM = TableMgr.item_consumable[index].PriceM;
        // The overlay shows when the item would add nothing: type 1 when bombs and missiles are
        // both at full load, type 2 at full fighter HP, type 4 when avoidance time already covers
        // the item's service time, type 6 when protection is on; other types leave the overlay as
        // it was.
        switch (TableMgr.item_consumable[index].ItemType) {
            case 1:
                if (TagMgr.AirplaneCtl.bombCnt >= TagMgr.AirplaneCtl.bombLoad && TagMgr.AirplaneCtl.missileCnt >= TagMgr.AirplaneCtl.rocketLoad) {
                    buyOff.SetActive(true);
                }
                else {
                    buyOff.SetActive(false);
                }
                break;
            case 2:
                if (TagMgr.AirplaneCtl.hp >= TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP) {
                    buyOff.SetActive(true);
                }
                else {
                    buyOff.SetActive(false);
                }
                break;
            case 3:
                break;
            case 4:
                if (TagMgr.AirplaneCtl.AvoidabilityTime >= TableMgr.item_consumable[index].ServiceTime) {
                    buyOff.SetActive(true);
                }
                else {
                    buyOff.SetActive(false);
                }
                break;
            case 5:
                break;
            case 6:
                if(TagMgr.MissionClear.Protect_OnOff) {
                    buyOff.SetActive(true);
                }
                else {
                    buyOff.SetActive(false);
                }
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }
}
