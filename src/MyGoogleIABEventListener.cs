using UnityEngine;

/// <summary>
/// Google Play billing for the gold shop and the packages. consumeProduct buys the product that
/// StoreCtl.selectidx names (0-5 gold, 6 and up a package row + 6). A bought product is consumed
/// so it can be bought again, and the order goes to NetworkMgr.VerifySvr, which grants it. A
/// failed purchase closes the wait popup and shows the failure popup, as VerifySvrReceive does.
/// </summary>
public class MyGoogleIABEventListener : MonoBehaviour
{
	void Awake()
	{
		TagMgr.MyGoogleIABEventListener = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	public void consumeProduct()
	{
		string sku;
		if (StoreCtl.selectidx <= 5)
			sku = "gold_" + StoreCtl.selectidx;
		else
			sku = TableMgr.package_Info[StoreCtl.selectidx - 6].productCode;

		if (Debug.isDebugBuild)
			Debug.Log("purchaseProduct : " + sku);

		GoogleIAB.purchaseProduct(sku);
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		if (Debug.isDebugBuild)
			Debug.Log("purchaseSucceededEvent : " + purchase.originalJson);

		GoogleIAB.consumeProduct(purchase.productId);
		TagMgr.NetworkMgr.VerifySvr(purchase.originalJson, purchase.signature);
	}

	void purchaseFailedEvent(string error)
	{
		if (Debug.isDebugBuild)
			Debug.Log("purchaseFailedEvent : " + error);

		if (Application.loadedLevelName == "GameScene")
		{
			GameObject.DestroyObject((GameObject) TagMgr.GameUIMgr.waitPopup.Pop());
			WaitPopup.state = WaitPopup.STATE.None;
			TagMgr.GameUIMgr.CreatePopup(17);
		}
		else
		{
			GameObject.DestroyObject((GameObject) TagMgr.MainUIMgr.waitPopup.Pop());
			WaitPopup.state = WaitPopup.STATE.None;
			TagMgr.MainUIMgr.CreatePopup(17);
		}
	}
}
