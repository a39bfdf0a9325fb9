/*
 * Drives the package-offer screen. SetList builds the ordered list of offered package ids from the
 * player's airplanes and saved data, SetPage picks the starting page, and SetScreen draws the
 * current page from TableMgr.package_Info, with Next and Prev wrapping around. Click_Buy stores
 * the package id plus 6 in StoreCtl.selectidx. GetPackage reads it back minus 6, grants the
 * contents, pushes the user record to the remote custom-code service when connected, saves locally
 * and closes the wait popup.
 */
using UnityEngine;
using System.Collections.Generic;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.storage;

using SimpleJSON;

using AssemblyCSharp;

public class Package : MonoBehaviour
{
	static private Package _Instance;

	public GameObject _Visible;
	public UILabel[] _Label;
	public GameObject[] _ItemObj;
	public UISprite[] _ItemIcon;
	public UILabel[] _ItemCnt;
	public GameObject[] _Price;
	
	/// <summary>
	/// Position in _PackageList, not a package id.
	/// </summary>
	public int _NowPage;
	public List<int> _PackageList= new List<int>();





	private ServiceAPI sp= null;
	private StorageService storageService= null;
	private CustomCodeService customCodeService= null;
	
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue= null;





	static public Package Instance
	{
		get
		{
			return _Instance;
		}
	}
	private void Awake()
	{
		_Instance= GetComponent<Package>();
	}

	// Use this for initialization
	private void Start ()
	{
		// Client for the remote custom-code call in GetPackage, built from the key pair held in
		// Constant.
		sp= new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
	}
	/// <summary>
	/// The page is drawn before the panel is activated, so _PackageList must already hold an entry
	/// at _NowPage.
	/// </summary>
	public void Visible(bool _OnOff)
	{
		if(_OnOff)
		{
			SetScreen();
		}
		_Visible.SetActive(_OnOff);
	}
	public void SetList()
	{
		int airCnt= 12;
		_PackageList.Clear();
		// At most one airplane offer joins per group: the first airplane still marked 'X' whose
		// save-data value at its offset is not 2. With airCnt 12 the offsets are 92, 128 and 164,
		// and the last offer in each chain checks only the airplane.
		if(Constant.Instance.userGroup == 1)
		{
			if(Constant.Instance.userAirplaneIdx[3] == 'X' && Constant.Instance.saveData1[20+airCnt*3*2] != 2) _PackageList.Add(0);
			else if(Constant.Instance.userAirplaneIdx[5] == 'X' && Constant.Instance.saveData1[20+airCnt*3*3] != 2) _PackageList.Add(1);
			else if(Constant.Instance.userAirplaneIdx[18] == 'X' && Constant.Instance.saveData1[20+airCnt*3*4] != 2) _PackageList.Add(2);
			else if(Constant.Instance.userAirplaneIdx[22] == 'X') _PackageList.Add(3);
		}
		else
		{
			if(Constant.Instance.userAirplaneIdx[11] == 'X' && Constant.Instance.saveData2[20+airCnt*3*2] != 2) _PackageList.Add(4);
			else if(Constant.Instance.userAirplaneIdx[13] == 'X' && Constant.Instance.saveData2[20+airCnt*3*3] != 2) _PackageList.Add(5);
			else if(Constant.Instance.userAirplaneIdx[19] == 'X' && Constant.Instance.saveData2[20+airCnt*3*4] != 2) _PackageList.Add(6);
			else if(Constant.Instance.userAirplaneIdx[23] == 'X') _PackageList.Add(7);
		}
		
		// Packages 8 to 11 are always listed, so the list holds between 4 and 7 ids.
		_PackageList.Add(8);
		_PackageList.Add(9);
		_PackageList.Add(10);
		_PackageList.Add(11);
		
		if(Constant.Instance.userAirplaneIdx[29] == 'X' || Constant.Instance.userAirplaneIdx[30] == 'X')
		{
			_PackageList.Add(12);
		}
		if(Constant.Instance.userAirplaneIdx[7] == 'X' || Constant.Instance.userAirplaneIdx[15] == 'X')
		{
			_PackageList.Add(13);
		}
	}
	private void SetScreen()
	{
		_Label[0].text= TableMgr.Text_UIGetText(TableMgr.package_Info[_PackageList[_NowPage]].packageText);
		_Label[1].text= TableMgr.Text_UIGetText(TableMgr.package_Info[_PackageList[_NowPage]].packageInfo);
		// A fixed price of "-1" hides the normal price and moves the discounted one from x 185 to
		// x 0.
		if(TableMgr.package_Info[_PackageList[_NowPage]].fixedPrice != "-1")
		{
			_Price[0].gameObject.SetActive(true);//normal order
			_Price[1].transform.localPosition= new Vector3(185, -182, 0);
			_Label[2].text= string.Format("{0} USD", TableMgr.package_Info[_PackageList[_NowPage]].fixedPrice);
		}
		else
		{
			_Price[0].gameObject.SetActive(false);//only big order
			_Price[1].transform.localPosition= new Vector3(0, -182, 0);
		}
		_Label[3].text= string.Format("{0} USD", TableMgr.package_Info[_PackageList[_NowPage]].discountedPrice);
		
		// UI slot i shows package item i, so the UI arrays need at least itemType.Length entries.
		// Type -1 hides the slot, 0 shows a fighter sprite named by product number, and 1 shows an
		// item icon with its count.
		for(int i = 0; i < TableMgr.package_Info[_PackageList[_NowPage]].itemType.Length; i++)
		{
			switch(TableMgr.package_Info[_PackageList[_NowPage]].itemType[i])
			{
			case -1:
				_ItemObj[i].SetActive(false);
				_ItemCnt[i].text= string.Empty;
				break;
			case 0:
				_ItemObj[i].SetActive(true);
				_ItemIcon[i].spriteName= "item_fighter_"+TableMgr.package_Info[_PackageList[_NowPage]].itemProduct[i];
				_ItemCnt[i].text= string.Empty;
				break;
			case 1:
				_ItemObj[i].SetActive(true);
				_ItemIcon[i].spriteName= TableMgr.item_info[TableMgr.package_Info[_PackageList[_NowPage]].itemProduct[i]].imageName;
				_ItemCnt[i].text= string.Format("x {0}", TableMgr.package_Info[_PackageList[_NowPage]].itemValue[i]);
				break;
			}
		}
	}
	public void SetPage(int _Num)
	{
		SetList();
		
		_NowPage= 0;
		// If the id is not listed, the page stays 0; otherwise the loop stops at its position,
		// e.g. id 9 in [1, 8, 9, 10, 11] gives page 2.
		if(_PackageList.Contains(_Num))
		{
			while(_NowPage < _PackageList.Count)
			{
				if(_PackageList[_NowPage] == _Num)
					break;
				_NowPage++;
			}
		}
	}
	public void Click_Submit()
	{
		Visible(false);
	}
	public void Click_Next()
	{
		_NowPage++;
		// Wraps past the end: with 5 entries, page 4 goes to 0, and Click_Prev takes 0 back to 4.
		if(_NowPage > _PackageList.Count-1)
			_NowPage= 0;
		
		SetScreen();
	}
	public void Click_Prev()
	{
		_NowPage--;
		if(_NowPage < 0)
			_NowPage= _PackageList.Count-1;
		
		SetScreen();
	}
	public void Click_Buy()
	{
		// GetPackage undoes the +6 offset; package 8 becomes selectidx 14.
		StoreCtl.selectidx= _PackageList[_NowPage]+6;
		TagMgr.MainUIMgr.CreateWaitPopup();
		WaitPopup.state= WaitPopup.STATE.Airplane;
		
		// Debug builds grant the package at once; other builds go through the store listener's
		// consumeProduct instead.
		if(Debug.isDebugBuild)
		{
			GetPackage();
		}
		else
		{
			TagMgr.MyGoogleIABEventListener.consumeProduct();
		}
		Visible(false);
	}
	public void GetPackage()
	{
		// Item type 0 unlocks the airplane indexed by the product. Type 1 adds the value to userM
		// for product 0, to userGold for product 1, and otherwise to that item's count.
		for(int i = 0; i < TableMgr.package_Info[StoreCtl.selectidx-6].itemType.Length; i++)
		{
			switch(TableMgr.package_Info[StoreCtl.selectidx-6].itemType[i])
			{
			case -1:
				break;
			case 0:
				Constant.Instance.UpdateUserAir(TableMgr.package_Info[StoreCtl.selectidx-6].itemProduct[i], true);
				break;
			case 1:
				switch(TableMgr.package_Info[StoreCtl.selectidx-6].itemProduct[i])
				{
				case 0:
					Constant.Instance.UpdateUser(
						Constant.Instance.userBP,
						Constant.Instance.userM+TableMgr.package_Info[StoreCtl.selectidx-6].itemValue[i],
						Constant.Instance.userGold);
					break;
				case 1:
					Constant.Instance.UpdateUser(
						Constant.Instance.userBP,
						Constant.Instance.userM,
						Constant.Instance.userGold+TableMgr.package_Info[StoreCtl.selectidx-6].itemValue[i]);
					break;
				default:
					Constant.Instance.UpdateItem(TableMgr.package_Info[StoreCtl.selectidx-6].itemProduct[i],
						Constant.Instance.userItems[TableMgr.package_Info[StoreCtl.selectidx-6].itemProduct[i]]+TableMgr.package_Info[StoreCtl.selectidx-6].itemValue[i]);
					break;
				}
				break;
			}
		}
		// The connection state is refreshed before deciding whether to push the user record
		// remotely; the local encrypted save runs either way.
		Constant.Instance.CheckConnect();
		
		if(Constant.Instance.isConnect)
		{
			string methodname= "UpdateDocumentByKeyValue";
			JSONClass paramObj= new JSONClass();
			
			paramObj.Add("ver", Constant.Instance.APP_VERSION);
			paramObj.Add("dbName", Constant.Instance.dbName);
			paramObj.Add("collection", Constant.Instance.USER_COLLECTION);
			paramObj.Add("user", Constant.Instance.GetUserStr());
			
			if(Debug.isDebugBuild) Debug.Log(paramObj.ToString());
			
			customCodeService= sp.BuildCustomCodeService();
			customCodeService.RunJavaCode(methodname, paramObj, callBackCustomCodeResponseUpdateDocumentByKeyValue= new CustomCodeResponseUpdateDocumentByKeyValue());
		}
		
		TableMgr.SaveForEncrypt(true);
		
		// Pops the wait popup opened in Click_Buy and destroys it.
		DestroyObject((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
		TagMgr.MainPivot.ReSet();
		TagMgr.MainUIMgr.CreatePopup(20);
	}
}
