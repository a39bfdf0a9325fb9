/*
 * One gold shop entry. It shows the gold amount of its exchange row's item and a localized price
 * label. A click stores its index in StoreCtl.selectidx and opens a wait popup in state Gold on
 * the UI manager of the loaded scene.
 */
using UnityEngine;

public class GoldOnClick : MonoBehaviour {
    public int idx;
    public UILabel usd;
    public UILabel g;

    void Start()
    {
        g.text = TableMgr.item_consumable[TableMgr.shop_exchange[idx].ItemIndex].Gold.ToString("n0");
    }

    void LateUpdate()
    {
        usd.text = TableMgr.Text_UIGetText(106);
    }

    void OnClick()
    {
        StoreCtl.selectidx = idx;
        // Debug builds grant gold directly through GetGold; other builds call consumeProduct on
        // the billing listener instead.
        if (Debug.isDebugBuild)
        {
            Debug.Log("StoreCtl.selectidx : " + StoreCtl.selectidx);
            // The loaded scene name decides whether the game UI or the main UI owns the popup.
            if (Application.loadedLevelName == "GameScene")
            {
                TagMgr.GameUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.Gold;
                TagMgr.GameUIMgr.GetGold();
            }
            else
            {
                TagMgr.MainUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.Gold;
                TagMgr.MainUIMgr.GetGold();
            }
        }
        else
        {
            if (Application.loadedLevelName == "GameScene")
            {
                TagMgr.GameUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.Gold;
            }
            else
            {
                TagMgr.MainUIMgr.CreateWaitPopup();
                WaitPopup.state = WaitPopup.STATE.Gold;
            }
            TagMgr.MyGoogleIABEventListener.consumeProduct();
        }

    }
}
