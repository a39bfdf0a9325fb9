using UnityEngine;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;
using AssemblyCSharp;

// The in-game UI: the touch to start, the play panel, pause and its item, the in-game popups and
// wait popups, the drop item texts, and the way to the reward boxes and the landing.
public class GameUIMgr : MonoBehaviour {

	public GameObject touchScreen;
	public GameObject inGame;
	public GameObject inGame_touchMe;
	public GameObject tutorial;
	public GameObject npcHP;
	public GameObject advertise;
	public GameObject itmeBtn;
	public GameObject pause;
	public GameObject chooseReward;
	public GameObject landing;

	public GameObject _Popup;
	public GameObject _WaitPopup;
	public GameObject _DropItemText;
	public Transform Anchor;

	[System.NonSerialized]
	public Stack waitPopup = new Stack();
	[System.NonSerialized]
	public bool isResult = false;

	private ServiceAPI sp;
	private CustomCodeService customCodeService;
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;

	void Awake()
	{
		TagMgr.GameUIMgr = this;
	}

	void Start()
	{
		sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
	}

	void LateUpdate()
	{
		if (null != callBackCustomCodeResponseUpdateDocumentByKeyValue)
		{
			if (Constant.STATUS_WAITING != callBackCustomCodeResponseUpdateDocumentByKeyValue.getAppErrorCode())
			{
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
				BuyResult();
			}
		}
	}

	public GameObject CreatePopup(int popupidx)
	{
		GameObject popup = (GameObject)Instantiate(_Popup);
		popup.transform.parent = Anchor;
		popup.transform.localPosition = Vector3.zero;
		popup.transform.localRotation = Quaternion.identity;
		popup.transform.localScale = Vector3.one;

		popup.GetComponent<PopupIngame>().SetPopup(popupidx);
		return popup;
	}

	public void CreateWaitPopup()
	{
		GameObject popup = (GameObject)Instantiate(_WaitPopup);
		popup.transform.parent = Anchor;
		popup.transform.localPosition = Vector3.zero;
		popup.transform.localRotation = Quaternion.identity;
		popup.transform.localScale = Vector3.one;
		waitPopup.Push(popup);
	}

	public void CreateDropItemText(string str)
	{
		GameObject text = (GameObject)Instantiate(_DropItemText);
		text.transform.parent = Anchor;
		text.transform.localPosition = Vector3.zero;
		text.transform.localScale = Vector3.one;
		text.GetComponent<DropItemText>().SetText(str);
	}

	public void GetGold()
	{
		int gold = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx].ItemIndex].Gold;
		WaitPopup.state = WaitPopup.STATE.Gold;

		Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold + gold);

		Constant.Instance.CheckConnect();

		if (Constant.Instance.isConnect)
		{
			JSONClass parameters = new JSONClass();
			parameters.Add("ver", Constant.Instance.APP_VERSION);
			parameters.Add("dbName", Constant.Instance.dbName);
			parameters.Add("collection", Constant.Instance.USER_COLLECTION);
			parameters.Add("user", Constant.Instance.GetUserStr());

			customCodeService = sp.BuildCustomCodeService();
			customCodeService.RunJavaCode("UpdateDocumentByKeyValue", parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
		}
		else
			BuyResult();
	}

	private void BuyResult()
	{
		TableMgr.SaveForEncrypt(true);
		if (waitPopup.Count > 0)
			Destroy((GameObject)waitPopup.Pop());

		if (WaitPopup.state == WaitPopup.STATE.Gold)
			CreatePopup(20);
		WaitPopup.state = WaitPopup.STATE.None;
	}

	// Play starts: the countdown of the touch screen (or the tutorial's first tap) is over.
	public void TouchScreen_GameStar()
	{
		TagMgr.GameMgr.isPause = false;
		touchScreen.SetActive(false);
		inGame.SetActive(true);
		TagMgr.MissionClear.MissionUpdate();
	}

	// Pauses the mission with the pause screen, or goes on with it.
	public void InGame_Pause()
	{
		if (isResult)
			return;

		bool isPause = !pause.activeSelf;
		pause.SetActive(isPause);
		TagMgr.GameMgr.isPause = isPause;
		Time.timeScale = isPause ? 0 : 1;
	}

	// Gives up the mission from the pause screen: it fails, and the landing follows.
	public void Pause_Abort()
	{
		Landing.isComplete = false;
		isResult = true;
		InGame_GoLanding();
	}

	// The control settings over the pause screen, and back.
	public void SettingButton()
	{
		bool isSetting = !VirtualPADSetting.Instance._Visible.activeSelf;
		pause.SetActive(!isSetting);
		if (isSetting)
			VirtualPADSetting.Instance.Visible(true);
	}

	// Back to the touch screen, which takes the device's pose again and starts play.
	public void Pause_GyroReSetting()
	{
		pause.SetActive(false);
		inGame.SetActive(false);
		touchScreen.SetActive(true);
		TagMgr.GameMgr.isPause = true;
		Time.timeScale = 0;
	}

	// The pause screen's item (Pause.idx): bought with gold or M when isBuy, else given; its effect
	// shows at the fighter.
	public void Pause_ItemAdd(bool isBuy)
	{
		TableMgr.Item_Consumable item = TableMgr.item_consumable[Pause.idx];
		AirplaneCtl airplane = TagMgr.AirplaneCtl;

		if (isBuy)
		{
			if (Constant.Instance.userGold < item.PriceGold)
			{
				CreatePopup(3);
				return;
			}
			if (Constant.Instance.userM < item.PriceM)
			{
				CreatePopup(4);
				return;
			}
			Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM - item.PriceM, Constant.Instance.userGold - item.PriceGold);
			TableMgr.SaveForEncrypt(true);
		}

		switch (item.ItemType)
		{
		case 1:
			airplane.bombCnt = airplane.bombLoad;
			airplane.missileCnt = airplane.rocketLoad;
			break;
		case 2:
			int maxHp = TableMgr.fighter[airplane.tableIndex].HP;
			airplane.hp += maxHp * item.RecoveryRate / 100;
			if (airplane.hp > maxHp)
				airplane.hp = maxHp;
			break;
		case 4:
			airplane.AvoidabilityTime = item.ServiceTime;
			break;
		}
		TagMgr.EffectMgr.Create(item.EffectIndex, airplane.transform.position);
	}

	public void UnityAdShow()
	{
		UnityADMgr.Instance.ShowAD();
	}

	// The objectives are met or lost: a complete mission opens the reward boxes first, whose OK
	// comes back here; then the landing.
	public void InGame_GoLanding()
	{
		TagMgr.GameMgr.isPause = true;
		Time.timeScale = 0;
		inGame.SetActive(false);
		pause.SetActive(false);

		if (Landing.isComplete && !chooseReward.activeSelf && !landing.activeSelf && !inGame_touchMe.activeSelf)
		{
			inGame_touchMe.SetActive(true);
			chooseReward.SetActive(true);
			return;
		}

		chooseReward.SetActive(false);
		landing.SetActive(true);
	}
}
