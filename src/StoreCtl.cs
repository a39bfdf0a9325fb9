using UnityEngine;

// 상점: selectidx 는 고른 상품 번호 (Shop_Exchange, Shop_Fighter, 패키지)
public class StoreCtl : MonoBehaviour
{
	public static int selectidx = 0;

	public GameObject store;
	public GameObject store_info_popup;

	void Awake()
	{
		TagMgr.Store = this;
	}
}
