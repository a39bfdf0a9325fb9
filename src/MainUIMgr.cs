/*
 * Runs the main menu scene. It switches which panels are visible, builds popups under a shared
 * anchor, handles purchases paid in gold or M money, loads three leaderboard tabs and registers
 * the player with the App42 backend. Server calls do not block: each stores its response object in
 * a field, and LateUpdate polls those fields every frame, clears one once its code is no longer
 * waiting and then runs the next step. Purchases change the local user through Constant first,
 * upload the whole user record with the UpdateDocumentByKeyValue custom code when online, and end
 * in BuyResult, which saves locally and shows a result popup chosen by WaitPopup.state. The static
 * state field and the static banner outlive scene loads, so Start and the Loading coroutine reuse
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;
using com.shephertz.app42.paas.sdk.csharp.push;
using AssemblyCSharp;

using UnityEngine.SceneManagement;

public class MainUIMgr : MonoBehaviour {

	/// <summary>
	/// Panel that Loading reopens when the scene starts. MissionEp_GoMissionInfo and
	/// MissionEp_GoCustomMission set it, and the static state field keeps it across scene loads.
	/// </summary>
	public enum STATE {
		Main,
		MissionInfo,
		MissionEp,	
		Custom,
	}
	
    public GameObject main;

    public GameObject PleaseUpdateNewVersion;

    public GameObject mission;
    public GameObject mission_info;
    public GameObject mission_ep;
    public GameObject custom_mission;
    public GameObject store_01;
    public GameObject store_02;

    public GameObject UIGrid_G;
    public GameObject UIGrid_M;

    public GameObject option;
    public GameObject Profile;
	public GameObject Rank;
	public GameObject lab;
	public GameObject quest;

    public GameObject allRank;
    public GameObject nationRank;
    public GameObject nationMyRank;
    public GameObject allRankLoading;
    public GameObject nationRankLoading;
    public GameObject nationMyRankLoading;

    public GameObject dailyQuest;
    public GameObject accumulateQuest;
    
    public GameObject campChoice;
    public GameObject choice_camp_pop;

    public GameObject SMGO;
    public GameObject _Popup;
    public GameObject _WaitPopup;
    /// <summary>
    /// CreateWaitPopup pushes each wait popup here, and BuyResult pops and destroys one per
    /// finished purchase. Each CreateWaitPopup therefore pairs with one later BuyResult, and
    /// BuyResult skips the pop when the stack is empty.
    /// </summary>
    [System.NonSerialized]
    public Stack waitPopup = new Stack();

	/// <summary>
	/// Static, so the last mission screen is remembered when the game scene returns to this menu.
	/// </summary>
	static public STATE state = STATE.Main;
    [System.NonSerialized]
    public static bool isTutorial = false;

    public GameObject UIRoot3D;
    public GameObject mainpivot;
    public GameObject w1_b_lobbybackground;    
    public GameObject storepivot;
    public GameObject w1_b_shopbackground;
    public Transform Anchor; 
    public UITexture userImgTexture;
    public UISprite userImgSprite;
  
    public GameObject GoogleIABEventListener;

    public GameObject StoreKitEventListener;
    public UILabel tutorialLable;
    
	private ServiceAPI sp;   
	private StorageService storageService;
	private CustomCodeService customCodeService;
	/// <summary>
	/// Non-null while a user-record upload is in flight. Every purchase path and ADResult assign it
	/// when they start the upload, and LateUpdate calls BuyResult once its code leaves the waiting
	/// status.
	/// </summary>
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;	

	/// <summary>
	/// Kept so that a second Escape press while the exit popup is open can destroy that exact
	/// object.
	/// </summary>
	private GameObject exitPopup = null;
	
    /// <summary>
    /// Set when inserting the new user document returns a failure code. From then on LateUpdate
    /// skips the whole registration chain for the life of this component.
    /// </summary>
    private bool createError = false;
	private UserService userService;
	/// <summary>
	/// Response fields of the registration chain that LateUpdate drives: find the user document,
	/// create the App42 user if it is missing, then insert the document. A field is non-null only
	/// while its step is pending.
	/// </summary>
	private UserResponseCreate callBackCreate;
	private StorageResponseInsert callBackInsertCreate;		
	private StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue;	
	
    private ScoreBoardService scoreBoardService;
    private ScoreBoardResponseMyRank callBackMyRank;
    private StorageResponseRankAll callBackAllRank;    

    private ScoreBoardResponseNationMyRank callBackNationMyRank;
    private StorageResponseNationRank callBackNationRank;
    private ScoreBoardResponseContryMyRank callBackContryMyRank;
    private StorageResponseContryRank callBackContryRank;


    /// <summary>
    /// Progress counters for the all, nation and country rank tabs. 0 means not requested. The
    /// request method sets 1, and each of its two responses adds one, so 3 means both answers
    /// arrived and the tab's loading indicator is hidden. Nothing in this class lowers them again,
    /// so each tab sends at most one request for the life of this component.
    /// </summary>
    private int isAllRankUpdate = 0;
    private int isNationRankUpdate = 0;
    private int isNationUpdate = 0;

    /// <summary>
    /// Shared by every instance through the static field. Start creates it only when it is null,
    /// and the methods that launch gameplay destroy and null it, so the next Start builds and loads
    /// a fresh banner.
    /// </summary>
    static public BannerView bannerView = null;
    public GameObject bannerViewObj;
    public GameObject FreeBtn;

    /// <summary>
    /// Returns the signed-in Play Games avatar, or null when Play Games is not authenticated.
    /// </summary>
    public UnityEngine.Texture2D GetImageUser()
    {
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
            return GooglePlayGames.PlayGamesPlatform.Instance.localUser.image;
        else
            return null;
    }


    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus == false)
        {
        }
    }

    /// <summary>
    /// Reward handler for a watched ad: on success it grants 2 gold locally, uploads the user
    /// record and shows reward popup 29 with the amount. A failed ad changes nothing.
    /// </summary>
    public void ADResult(bool success)
    {
        if (success == true)
        {
            int gold = 2;
            // mMoney is 0, so userM is passed through unchanged and only gold grows.
            int mMoney = 0;
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + mMoney, Constant.Instance.userGold + gold);

            string customCode = "UpdateDocumentByKeyValue";
            JSONClass parameters = new JSONClass();
            parameters.Add("ver", Constant.Instance.APP_VERSION);
            parameters.Add("dbName", Constant.Instance.dbName);
            parameters.Add("collection", Constant.Instance.USER_COLLECTION);
            parameters.Add("user", Constant.Instance.GetUserStr());

            if (Debug.isDebugBuild)
                Debug.Log(parameters.ToString());

            // No connection check and no wait popup here. The reward popup appears at once, and
            // the BuyResult that LateUpdate runs after the upload acts on whatever WaitPopup.state
            // holds at that moment.
            customCodeService = sp.BuildCustomCodeService();
            customCodeService.RunJavaCode(customCode, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());

            TagMgr.MainUIMgr.CreatePopup(29, gold);
        }
        else
        {
           
        }
    }

    public void ADColonyShow()
    {
        ADColonyMgr.Instance.ShowAD();       
    }

    public void VungleShow()
    {
        VungleMgr.Instance.ShowVungle();
    }

    public void UnityADShow()
    {       
            UnityADMgr.Instance.ShowAD();
    }    

	/// <summary>
	/// Sets up the service client, keeps the screen awake and caps the frame rate at 30. sp must
	/// exist before LateUpdate and the other methods send requests. TagMgr.MainUIMgr is published
	/// before the tables load and the panels open.
	/// </summary>
	void  Start (){
        sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);   
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	    Application.targetFrameRate = 30;

	    TagMgr.MainUIMgr = this;    

        TableMgr.LoadAll();

        // The banner is created and its ad is requested only on the first Start after it was
        // nulled. It is hidden right away and shown only behind the exit popup.
        if(bannerView == null)
        {
            bannerView = new BannerView(Constant.Instance.GOOGLE_AD_ID_AD, AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        } 
         bannerView.Hide();

        // Loading restores the panels over later frames, while CheckPackage may open the package
        // offer immediately.
        StartCoroutine(Loading());
        CheckPackage();
	}

    /// <summary>
    /// Decides whether to open the package offer at scene start. The first start on a new calendar
    /// day always opens page 12. Otherwise the offer opens page 0 by chance, using the probability
    /// stored for the last played mission.
    /// </summary>
    private void CheckPackage()
    {
        // Random.Range with int arguments excludes the maximum, so p is 0..99. A probability of 30
        // passes for p 0..30, which is 31 chances in 100.
        int p = Random.Range(0,100);

        TableMgr.PackageMonth = PlayerPrefs.GetInt("PackageMonth");
        TableMgr.PackageDay = PlayerPrefs.GetInt("PackageDay");

        // Only month and day are stored, so the same date a year later counts as the same day. On
        // a new day, today's date is saved before the offer opens, so later starts that day take
        // the random branch.
        if (TableMgr.PackageMonth != System.DateTime.Now.Month || TableMgr.PackageDay != System.DateTime.Now.Day)
        {
            TableMgr.PackageMonth = System.DateTime.Now.Month;
            TableMgr.PackageDay = System.DateTime.Now.Day;
            PlayerPrefs.SetInt("PackageMonth", TableMgr.PackageMonth);
            PlayerPrefs.SetInt("PackageDay", TableMgr.PackageDay);

            Package.Instance.SetList();
            Package.Instance.SetPage(12);
            Package.Instance.Visible(true);

        }
        else
        {
            // LastSelMission is -1 after the tutorial, and any value outside 0..3 matches no case,
            // so no offer is made.
            switch (TableMgr.LastSelMission)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // Group 1 reads the rows 4 places later in package_Info. For example,
                    // LastSelMission 2 uses row 2 for other groups and row 6 for group 1.
                    if (Constant.Instance.userGroup != 1)
                    {
                        if (p <= TableMgr.package_Info[TableMgr.LastSelMission].probability)
                        {
                            Package.Instance.SetList();
                            Package.Instance.SetPage(0);
                            Package.Instance.Visible(true);
                        }
                    }
                    else
                    {
                        if (p <= TableMgr.package_Info[TableMgr.LastSelMission + 4].probability)
                        {
                            Package.Instance.SetList();
                            Package.Instance.SetPage(0);
                            Package.Instance.Visible(true);
                        }
                    }
                   
                    break;
            }
        }
    }
    /// <summary>
    /// Opens the package list at page 0 without the date or probability checks.
    /// </summary>
    public void Click_Package()
    {
        Package.Instance.SetList();
        Package.Instance.SetPage(0);
        Package.Instance.Visible(true);
    }

	static public void SetState(STATE s){
		state = s;
 	}
		
    /// <summary>
    /// Parents the popup to Anchor and resets its local transform, so it sits centred at native
    /// scale. While the exit popup is up (WaitPopup.STATE.Exit), the new panel's depth is raised to
    /// 1000 so it draws above it. Popup.SetPopup turns popupidx and args into the content.
    /// </summary>
    public GameObject CreatePopup(int popupidx, params object[] args)
    {
        GameObject popup = (GameObject)Instantiate(_Popup);
        popup.transform.parent = Anchor;
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localRotation = Quaternion.identity;
        popup.transform.localScale = Vector3.one;
		
		if(WaitPopup.state == WaitPopup.STATE.Exit){
            popup.GetComponent<UIPanel>().depth = 1000;
		}
        Popup comp = popup.GetComponent<Popup>();
        comp.SetPopup(popupidx, args);
        return popup;
    }
	
	/// <summary>
	/// Text variant: sets up popup kind 0 and then replaces its text with str.
	/// </summary>
	public GameObject CreatePopup(string str){
		GameObject popup = (GameObject)Instantiate(_Popup);
		popup.transform.parent = Anchor;
		popup.transform.localPosition = Vector3.zero;
		popup.transform.localRotation = Quaternion.identity;
		popup.transform.localScale = Vector3.one;
		
		if(WaitPopup.state == WaitPopup.STATE.Exit){
			popup.GetComponent<UIPanel>().depth = 1000;
		}
		Popup comp = popup.GetComponent<Popup>();
        comp.SetPopup(0);
        comp.SetText(str);
		return popup;
	}
	
    /// <summary>
    /// Shows a blocking wait popup and records it in waitPopup so that BuyResult can remove it
    /// later.
    /// </summary>
    public void CreateWaitPopup()
    {
        GameObject popup = (GameObject)Instantiate(_WaitPopup);
        popup.transform.parent = Anchor;
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localRotation = Quaternion.identity;
        popup.transform.localScale = Vector3.one;
        waitPopup.Push(popup);
    }

    /// <summary>
    /// Grants the gold of the consumable linked to the exchange row selected in the store
    /// (StoreCtl.selectidx). No price is charged and no wait popup is created here.
    /// </summary>
    public void GetGold()
    {
        
        int gold = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx].ItemIndex].Gold;
        WaitPopup.state = WaitPopup.STATE.Gold;

        Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold + gold);

        // Exchange rows 2 and above also set userFreeAD to 1. LateUpdate shows the banner with the
        // exit popup only while userFreeAD is 0.
        if (2 <= StoreCtl.selectidx)
            Constant.Instance.userFreeAD = 1;

        Constant.Instance.CheckConnect();

        // Online, BuyResult runs from LateUpdate after the server answers. Offline, it runs at
        // once, so the change is only saved locally.
        if (Constant.Instance.isConnect)
        {
            string customCode = "UpdateDocumentByKeyValue";
            JSONClass parameters = new JSONClass();
            parameters.Add("ver", Constant.Instance.APP_VERSION);
            parameters.Add("dbName", Constant.Instance.dbName);
            parameters.Add("collection", Constant.Instance.USER_COLLECTION);
            parameters.Add("user", Constant.Instance.GetUserStr());

            if (Debug.isDebugBuild)
                Debug.Log(parameters.ToString());

            customCodeService = sp.BuildCustomCodeService();
            customCodeService.RunJavaCode(customCode, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
        }
        else
            BuyResult();
    }

    /// <summary>
    /// M-money exchanges sit 6 rows after the selected index in shop_exchange. For example,
    /// selectidx 1 reads row 7 for both the gold price and the item. When userGold is below the
    /// price, nothing changes and popup 6 is shown.
    /// </summary>
    public void GetMMoney()
    {
        
        int price = TableMgr.shop_exchange[StoreCtl.selectidx + 6].Price_Gold; 
        int mMoney = TableMgr.item_consumable[TableMgr.shop_exchange[StoreCtl.selectidx + 6].ItemIndex].Mmoney;


        if (Constant.Instance.userGold >= price)
        {
            CreateWaitPopup();
            WaitPopup.state = WaitPopup.STATE.MMoney;           
            
            // Balances change locally before the upload, so GetUserStr already carries the new
            // values.
            Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM + mMoney, Constant.Instance.userGold - price);

            Constant.Instance.CheckConnect();

            if (Constant.Instance.isConnect)
            {
                string customCode = "UpdateDocumentByKeyValue";
                JSONClass parameters = new JSONClass();
                parameters.Add("ver", Constant.Instance.APP_VERSION);
                parameters.Add("dbName", Constant.Instance.dbName);
                parameters.Add("collection", Constant.Instance.USER_COLLECTION);
                parameters.Add("user", Constant.Instance.GetUserStr());

                if (Debug.isDebugBuild)
                    Debug.Log(parameters.ToString());

                customCodeService = sp.BuildCustomCodeService();
                customCodeService.RunJavaCode(customCode, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
            }
            else
                BuyResult();
        }
        else
        {
        CreatePopup(6);
        }
    }

    /// <summary>
    /// Buys the fighter linked to the selected shop row. A fighter can be bought only when its slot
    /// in userAirplaneIdx is 'X'; any other mark returns without effect.
    /// </summary>
    public void GetAirplane()
    {
        int price = 0;
        int priceM = 0;

        int idx = TableMgr.shop_fighter[StoreCtl.selectidx].FighterIndex;

        if (Constant.Instance.userAirplaneIdx[idx] != 'X')
        {
            return;
        }
        else
        {
            // Connectivity is checked once here, and both price branches read the same isConnect
            // result.
            Constant.Instance.CheckConnect();
            // A positive Price_Gold means the fighter costs gold; otherwise Price_M is charged in
            // M money. For example, Price_Gold 0, Price_M 500 and userM 600 leave userM at 100 and
            // unlock idx.
            if (TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold > 0)
            {
                price = TableMgr.shop_fighter[StoreCtl.selectidx].Price_Gold;

                if (Constant.Instance.userGold >= price)
                {
                    CreateWaitPopup();
                    WaitPopup.state = WaitPopup.STATE.Airplane;                   

                    Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, Constant.Instance.userGold - price);
                    // The fighter is marked as owned locally before the upload, so the uploaded
                    // record includes it.
                    Constant.Instance.UpdateUserAir(idx, true);
                
                    if (Constant.Instance.isConnect)
                    {
                        string customCode = "UpdateDocumentByKeyValue";
                        JSONClass parameters = new JSONClass();
                        parameters.Add("ver", Constant.Instance.APP_VERSION);
                        parameters.Add("dbName", Constant.Instance.dbName);
                        parameters.Add("collection", Constant.Instance.USER_COLLECTION);
                        parameters.Add("user", Constant.Instance.GetUserStr());

                        if (Debug.isDebugBuild)
                            Debug.Log(parameters.ToString());

                        customCodeService = sp.BuildCustomCodeService();
                        customCodeService.RunJavaCode(customCode, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
                    }
                    else
                        BuyResult();
                }
                else
                {
                    // Not enough gold: popup 3 and nothing changes. The M-money branch shows popup
                    // 4 in the same case.
                    CreatePopup(3);
                }
            }
            else
            {
                priceM = TableMgr.shop_fighter[StoreCtl.selectidx].Price_M;

                if (Constant.Instance.userM >= priceM)
                {
                    CreateWaitPopup();
                    WaitPopup.state = WaitPopup.STATE.Airplane;

                    Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM - priceM, Constant.Instance.userGold);
                    Constant.Instance.UpdateUserAir(idx, true);
                   

                    if (Constant.Instance.isConnect)
                    {
                        string customCode = "UpdateDocumentByKeyValue";
                        JSONClass parameters = new JSONClass();
                        parameters.Add("ver", Constant.Instance.APP_VERSION);
                        parameters.Add("dbName", Constant.Instance.dbName);
                        parameters.Add("collection", Constant.Instance.USER_COLLECTION);
                        parameters.Add("user", Constant.Instance.GetUserStr());

                        if (Debug.isDebugBuild)
                            Debug.Log(parameters.ToString());

                        customCodeService = sp.BuildCustomCodeService();
                        customCodeService.RunJavaCode(customCode, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
                    }
                    else
                        BuyResult();
                }
                else
                {
                    CreatePopup(4);
                }
            }
        }
    }   

    public void AirplaneBuy()
    {
        GetAirplane();
    }
    
    /// <summary>
    /// Switches WaitPopup into GoogleUpdate and shows popup 18. LateUpdate handles Escape only in
    /// the None and Exit states, so Escape is ignored while this state holds.
    /// </summary>
    public void GoPleaseUpdateNewVersion()
    {
        WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
        CreatePopup(18);
        return;
    }

    /// <summary>
    /// Finishes a purchase whether the upload succeeded, failed or never ran. It saves the
    /// encrypted local data first, removes one wait popup, and shows the result for the kind in
    /// WaitPopup.state. Gold and M money share popup 20; an airplane purchase resets the main pivot
    /// and shows popup 5. WaitPopup.state itself is not changed here.
    /// </summary>
    private void BuyResult()
    {
        TableMgr.SaveForEncrypt( true);
        if (waitPopup.Count > 0)
            Destroy((GameObject)waitPopup.Pop());

        switch (WaitPopup.state)
		{		
            case WaitPopup.STATE.Gold:
                CreatePopup(20);
                break;
		case WaitPopup.STATE.MMoney:
            CreatePopup(20);
			break;
		case WaitPopup.STATE.Airplane:
            TagMgr.MainPivot.ReSet();
            CreatePopup(5);
			break;
		case WaitPopup.STATE.AddFreeGold:
			break;
		case WaitPopup.STATE.None:
			break;
		}
    }

	/// <summary>
	/// Runs every frame. It refreshes the label, flag sprite and ad buttons, handles Escape, polls
	/// every pending server response, and advances the registration chain while the account
	/// document is not yet confirmed.
	/// </summary>
	void LateUpdate (){

        // The label is read from the UI text table each frame, so a change of language shows
        // without reopening the panel.
        tutorialLable.text = TableMgr.Text_UIGetText(103);

        Constant.Instance.CheckConnect();

            // bannerViewObj is shown only while a Vungle ad is ready, and FreeBtn only while an
            // AdColony rewarded video is available. activeSelf is checked first, so SetActive is
            // called only when the state changes.
            if (Vungle.isAdvertAvailable() == true)
            {
                if (bannerViewObj.activeSelf == false)
                    bannerViewObj.SetActive(true);
            }
            else
            {
                if (bannerViewObj.activeSelf == true)
                    bannerViewObj.SetActive(false);
            }


            if (AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID") == true)
            {
                if (FreeBtn.activeSelf == false)
                    FreeBtn.SetActive(true);
            }
            else
            {
               if (FreeBtn.activeSelf == true)
                    FreeBtn.SetActive(false);
            }

		// Escape acts only when no popup flow is active (None) or the exit popup is open (Exit).
		// The branches are tried in order, so the topmost layer closes first: the package, quest
		// and pad-setting overlays, then camp choice, then the panels. Only the main panel, or
		// camp choice before a camp is picked (userGroup 0), asks to quit.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(WaitPopup.state == WaitPopup.STATE.None){
				bool showExitPopup = false;
                if(Package.Instance._Visible.activeSelf)
                {
                    Package.Instance.Click_Submit();
                }
                else if (Quest.Instance._Visible.activeSelf)
                {
                    Quest.Instance.Click_Submit();
                }
                else if (VirtualPADSetting.Instance._Visible.activeSelf)
                {
                    VirtualPADSetting.Instance.Click_Submit();
                }
                else if (campChoice.activeSelf)
                {
                    if (Constant.Instance.userGroup == 0)
                        showExitPopup = true;
                    else
                        CampChoice_SetActive(false);
                }
				else if(main.activeSelf){
					showExitPopup = true;
				}			
				else if(mission.activeSelf && mission_ep.activeSelf){
					MissionEp_GoMain();
				}
				else if(mission.activeSelf && mission_info.activeSelf){
					MissionInfo_GoEp();
				}
				else if(custom_mission.activeSelf){
					CustomMission_GoMissionEp();
				}
				else if(store_01.activeSelf){
                    // In the store, Escape first closes the item info popup and brings the list
                    // back; a second press returns to main.
                    if (TagMgr.Store.store_info_popup.activeSelf)
                    {
                        TagMgr.Store.store.SetActive(true);
                        TagMgr.Store.store_info_popup.SetActive(false);
                    }
                    else
                    {
                        Store_SetActive(false);
                        Main_SetActive(true);
                    }
				}
				else if(store_02.activeSelf){
					store_02.SetActive(false);
					Main_SetActive(true);
				}
				else if(option.activeSelf){
					Option_GoMain();
				}
				else if(Profile.activeSelf && TagMgr.Profile.InputNickName.activeSelf == false){
					Profile_GoMain();
				}
				else if(Rank.activeSelf){
					Rank_GoMain();
				}
				else if(lab.activeSelf){
					Lab_GoMain();
				}
                    
                else if (quest.activeSelf)
                {
                    Quest_GoMain();
                }

				// The banner appears behind the exit popup only while userFreeAD is 0. The same
				// condition hides it again when the popup is dismissed.
				if(showExitPopup){
                    if (Constant.Instance.userFreeAD == 0)
                    {
                        if (bannerView != null)
                            bannerView.Show();
                    }
					WaitPopup.state = WaitPopup.STATE.Exit;										
					exitPopup = CreatePopup(19);
				}
			}
			else if(WaitPopup.state == WaitPopup.STATE.Exit){								
				Destroy(exitPopup);
				WaitPopup.state = WaitPopup.STATE.None;
                if (Constant.Instance.userFreeAD == 0)
                {
                    if (bannerView != null)
                        bannerView.Hide();
                }
			}			
		}

        // The player's userLan value is used directly as the sprite name of the profile image.
        userImgSprite.spriteName = Constant.Instance.userLan;

        // A success and any other non-waiting code both end in BuyResult, so the wait popup is
        // removed and the local save happens whether or not the upload worked.
        if (null != callBackCustomCodeResponseUpdateDocumentByKeyValue)
        {
            if (Constant.STATUS_SUCCESS == callBackCustomCodeResponseUpdateDocumentByKeyValue.getAppErrorCode())
            {
                callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                BuyResult();



            }
            else if (Constant.STATUS_WAITING != callBackCustomCodeResponseUpdateDocumentByKeyValue.getAppErrorCode())
            {
                callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
                BuyResult();            
            }   
        }

        // Each rank response takes the same path on success (STATUS_SUCCESS or 0) and on failure:
        // clear the field and add one to the tab counter. When the counter reaches 3 (1 from the
        // request plus 1 per response), the all-rank loading indicator is hidden.
        if (null != callBackMyRank)
        {
            if (Constant.STATUS_SUCCESS == callBackMyRank.getAppErrorCode() || 0 == callBackMyRank.getAppErrorCode())
            {                
                callBackMyRank = null;
                isAllRankUpdate++;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WAITING != callBackMyRank.getAppErrorCode())
            {
                callBackMyRank = null;
                isAllRankUpdate++;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }   
        }
        if (null != callBackAllRank)
        {
            if (Constant.STATUS_SUCCESS == callBackAllRank.getAppErrorCode() || 0 == callBackAllRank.getAppErrorCode())
            {                
                 callBackAllRank = null;
                isAllRankUpdate++; 
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WAITING != callBackAllRank.getAppErrorCode())
            {
                isAllRankUpdate++;
                callBackAllRank = null;
                if (isAllRankUpdate >= 3)
                {
                    allRankLoading.SetActive(false);
                }
            }   
        }

        // The two country-rank responses share isNationUpdate and hide nationMyRankLoading once
        // both have finished.
        if (null != callBackContryMyRank)
        {
            if (Constant.STATUS_SUCCESS == callBackContryMyRank.getAppErrorCode() || 0 == callBackContryMyRank.getAppErrorCode())
            {                
                callBackContryMyRank = null;
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WAITING != callBackContryMyRank.getAppErrorCode())
            {
                callBackContryMyRank = null;
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
            }   
        }
        if (null != callBackContryRank)
        {
            if (Constant.STATUS_SUCCESS == callBackContryRank.getAppErrorCode() || 0 == callBackContryRank.getAppErrorCode())
            {
                callBackContryRank = null;
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WAITING != callBackContryRank.getAppErrorCode())
            {
                isNationUpdate++;
                if (isNationUpdate >= 3)
                {
                    nationMyRankLoading.SetActive(false);
                }
                callBackContryRank = null;
            }   
        }

        
        // The two nation-rank responses share isNationRankUpdate and nationRankLoading. Debug
        // builds also log the code and the raw result.
        if (null != callBackNationMyRank)
        {
            if(Debug.isDebugBuild)
            {
                Debug.Log(callBackNationMyRank.getAppErrorCode());
                Debug.Log(callBackNationMyRank.getResult());
            }

                        if (Constant.STATUS_SUCCESS == callBackNationMyRank.getAppErrorCode() || 0 == callBackNationMyRank.getAppErrorCode())
            {                
                callBackNationMyRank = null;
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WAITING != callBackNationMyRank.getAppErrorCode())
            {
                callBackNationMyRank = null;
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
            }   
        }
        if (null != callBackNationRank)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log(callBackNationRank.getAppErrorCode());
                Debug.Log(callBackNationRank.getResult());
            }

            if (Constant.STATUS_SUCCESS == callBackNationRank.getAppErrorCode() || 0 == callBackNationRank.getAppErrorCode())
            {   
                callBackNationRank = null;
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
            }
            else if (Constant.STATUS_WAITING != callBackNationRank.getAppErrorCode())
            {                
                isNationRankUpdate++;
                if (isNationRankUpdate >= 3)
                {
                    nationRankLoading.SetActive(false);
                }
                callBackNationRank = null;
            }   
        }

        // Registration runs while CreateDB is 0 and the device is online. Success at either the
        // find step or the insert step sets CreateDB to 1 and saves it, which stops this block on
        // later frames.
        if(Constant.Instance.CreateDB ==0)
        {
            Constant.Instance.CheckConnect();

            if(Constant.Instance.isConnect)
            {
                // Debug builds replace the user name with the device identifier before any request
                // is made.
                if(Debug.isDebugBuild)
                    Constant.Instance.userName = SystemInfo.deviceUniqueIdentifier;

                if(!createError)
                {
                    // The find starts only when no step is pending, which happens once, on the
                    // first online frame with CreateDB 0. Each later step sets its own field in
                    // the same block that clears the previous one, so the chain does not restart
                    // part-way.
                    if(callBackCreate == null && callBackInsertCreate == null && callBackFindDocumentByKeyValue == null)
                    {
                       
                        storageService = sp.BuildStorageService();
                        storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION,
                                                               Constant.Instance.userNameKey, Constant.Instance.userName,
                                                               callBackFindDocumentByKeyValue = new StorageResponseFindDocumentKeyValue());                        

                    }
                    if (callBackCreate != null)
                    {
                        Debug.Log(callBackCreate.getAppErrorCode());
                        // A create that returns any non-waiting code, success or not, still leads
                        // to inserting the user document.
                        if (Constant.STATUS_SUCCESS == callBackCreate.getAppErrorCode())
                        {
                            callBackCreate = null;
                                                                                    
                            storageService = sp.BuildStorageService(); 
                            storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION,
                                                              Constant.Instance.GetUserStr(),
                                                              callBackInsertCreate = new StorageResponseInsert());                           
                           
                        }
                        else if (Constant.STATUS_WAITING != callBackCreate.getAppErrorCode())
                        {
                            callBackCreate = null;
                            
                            storageService = sp.BuildStorageService(); 
                            storageService.InsertJSONDocument(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION,
                                                              Constant.Instance.GetUserStr(),
                                                              callBackInsertCreate = new StorageResponseInsert());
                          
                        }
                    }

                    if (callBackFindDocumentByKeyValue != null)
                    {
                        Debug.Log(callBackFindDocumentByKeyValue.getAppErrorCode());
                        // The user document already exists, so no account is created; the flag is
                        // saved in the encrypted local data.
                        if (Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAppErrorCode())
                        {
                            callBackFindDocumentByKeyValue = null;
                            Constant.Instance.CreateDB = 1;
                            TableMgr.SaveForEncrypt( true);

                        }
                        else if (Constant.STATUS_WAITING != callBackFindDocumentByKeyValue.getAppErrorCode())
                        {
                            callBackFindDocumentByKeyValue = null;

                            userService = sp.BuildUserService();
                            userService.CreateUser(Constant.Instance.userName, Constant.Instance.password, Constant.Instance.userName + Constant.Instance.emailId,
                                                   callBackCreate = new UserResponseCreate());                            
                        }
                    } 

                    if (callBackInsertCreate != null)
                    {
                        Debug.Log(callBackInsertCreate.getAppErrorCode());
                        if (Constant.STATUS_SUCCESS == callBackInsertCreate.getAppErrorCode())
                        {                            
                            callBackInsertCreate = null;                                                                                   
                            Constant.Instance.CreateDB = 1;
                            TableMgr.SaveForEncrypt( true);

                        }
                        else if (Constant.STATUS_WAITING != callBackInsertCreate.getAppErrorCode())
                        {
                            // A failed insert stops registration for this component's lifetime.
                            // The field stays set, but the createError check keeps this block from
                            // running again.
                            createError = true;
                        }
                    }
                }

               
            }
        }
	}
	
	/// <summary>
	/// Starts the tutorial scene through the loading scene. LastSelMission -1 keeps CheckPackage
	/// from offering a mission package on return, and the banner is destroyed and nulled so the
	/// next Start builds a new one. Groups other than 1 and 2 leave LoadingMgr.sceneName unchanged.
	/// </summary>
	public void  Statr_GameScene_Tutorial (){   
		TableMgr.LastSelMission = -1;
        isTutorial = true;
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }

		if(Constant.Instance.userGroup == 1){
            LoadingMgr.sceneName = LoadingMgr.SCENE_C_TUTORIAL;
		}else if(Constant.Instance.userGroup == 2){
            LoadingMgr.sceneName = LoadingMgr.SCENE_A_TUTORIAL;
        }
        SceneManager.LoadScene("LoadingUIScene");
	}

    /// <summary>
    /// Acts only after GoShare has put WaitPopup into the Share state. It builds an Android
    /// ACTION_SEND intent carrying the title and the store link as plain text, and starts it from
    /// Unity's current activity, so it depends on the Android Java bridge.
    /// </summary>
    public void Share()
    {
        if(WaitPopup.state == WaitPopup.STATE.Share)
        {
            string msg = "Air Battle: World War" + "\n" + Constant.Instance.playGoogleURL;

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), msg);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
    }

   /// <summary>
   /// Opens share popup 24 once; while the state is already Share, further calls do nothing.
   /// </summary>
   public void GoShare()
   {
       if(WaitPopup.state != WaitPopup.STATE.Share)
       {
           WaitPopup.state = WaitPopup.STATE.Share;
           CreatePopup(24);
       }
    }


    /// <summary>
    /// Passes UI text entry 102 to the Android bridge to open the Facebook page.
    /// </summary>
    public void GoFacebook()
    {        
        TagMgr.pushAndroid.CallAndroidAPIFacebookOpen(TableMgr.Text_UIGetText(102));
    }  

    public void GoGoogle()
    {
    }

    

	/// <summary>
	/// Builds the scene's starting layout one frame after Start.
	/// </summary>
	IEnumerator Loading (){

        // A LoadingMgr left over from the loading scene is destroyed. The coroutine waits to the
        // end of the frame so the destroy has taken effect before the panels are set up.
        if (TagMgr.LoadingMgr != null)
        {
            Destroy(TagMgr.LoadingMgr.gameObject);
            TagMgr.LoadingMgr = null;

            yield return new WaitForEndOfFrame();
	   	}	

        // In debug builds, if AirplaneMgr has not been created yet, the menu is reloaded through
        // the loading scene.
        if (Debug.isDebugBuild)
        {
            if (TagMgr.AirplaneMgr == null)
            {
                LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
                SceneManager.LoadScene("LoadingUIScene");
            }
        }
		
		// Only one IAB event listener is created; an existing one registered in TagMgr is reused.
		if(TagMgr.MyGoogleIABEventListener == null)			
            Instantiate(GoogleIABEventListener);


        // When choice_camp_pop is 1, the camp notice is shown over main instead of restoring the
        // saved panel. It becomes 2 once dismissed, so this happens only until then.
        if(TableMgr.choice_camp_pop == 1)
        {
            Main_SetActive(true);
            choice_camp_pop.SetActive(true);
        }
        else
        {
            // Restores the panel recorded in the static state. MissionEp also clears the custom
            // mission and store panels that might still be on.
            switch (state)
            {
                case STATE.Main:
                    Main_SetActive(true);
                    break;
                case STATE.MissionInfo:
                    MissionEp_SetActive(false);
                    MissionInfo_SetActive(true);
                    Main_SetActive(false);
                    break;
                case STATE.MissionEp:
                    Main_SetActive(false);
                    MissionInfo_SetActive(false);
                    MissionEp_SetActive(true);
                    CustomMission_SetActive(false);
                    Store_SetActive(false);
                    break;
                case STATE.Custom:
                    CustomMission_SetActive(true);
                    Main_SetActive(false);
                    break;
            }
        }
		
		if(TagMgr.SoundMgr != null)
			TagMgr.SoundMgr.PlaySoundBGMLobby();

        // A player with no camp yet (userGroup 0) gets the camp choice on top of whatever panel
        // was restored.
        if (Constant.Instance.userGroup == 0) {
            CampChoice_SetActive(true);
        }
	}
	
	/// <summary>
	/// Hides every panel. Coin_SetActive and Cash_SetActive call back into AllOff only when they
	/// are turning on, so passing false here does not recurse. MissionInfo is skipped when its
	/// controller is not registered in TagMgr.
	/// </summary>
	public void AllOff(){
		Main_SetActive(false);
		if(TagMgr.MissionInfoCtl != null)
		MissionInfo_SetActive(false);
		MissionEp_SetActive(false);
		mission.SetActive(false);
		CustomMission_SetActive(false);
		Store_SetActive(false);
		Coin_SetActive(false);
		Cash_SetActive(false);
		Option_SetActive(false);
		Profile_SetActive(false);
		Rank_SetActive(false);
		Lab_SetActive(false);	
        
        CampChoice_SetActive(false);
	}	
	
	/// <summary>
	/// Hides the Quest overlay first, so every path back to main closes it. Showing main also sets
	/// the lobby cloud colour and shows the update notice when Constant reports a newer version.
	/// Hiding main does not hide that notice.
	/// </summary>
	public void Main_SetActive(bool b){
        Quest.Instance.Visible(false);

		main.SetActive(b);		
        mainpivot.SetActive(b);      	
        w1_b_lobbybackground.SetActive(b);

        if (b)
        {
            TagMgr.MSCloudCtl.SetCloudColor(true);
            if (Constant.Instance.isNewVersion)
            {
                PleaseUpdateNewVersion.SetActive(true);
            }
        }
	}
	
	/// <summary>
	/// mission is the parent shared by the info and episode panels, so hiding either one also hides
	/// mission.
	/// </summary>
	public void MissionInfo_SetActive(bool b){
		mission.SetActive(b);
		mission_info.SetActive(b);
	}
	
	public void MissionEp_SetActive(bool b){
		mission.SetActive(b);		
		mission_ep.SetActive(b);
	}
	
	public void CustomMission_SetActive(bool b){
		custom_mission.SetActive(b);
	}

	/// <summary>
	/// The store shows the shop background and its own pivot, and switches the clouds to the
	/// non-lobby colour.
	/// </summary>
	public void Store_SetActive(bool b){
        w1_b_shopbackground.SetActive(b);       
        storepivot.SetActive(b);
		store_01.SetActive(b);

        if (b)
        {
            TagMgr.MSCloudCtl.SetCloudColor(false);
            
        }
	}
	
	/// <summary>
	/// The lab uses the shop background with the lobby pivot.
	/// </summary>
	public void Lab_SetActive(bool b){
        w1_b_shopbackground.SetActive(b);        
        mainpivot.SetActive(b);
		lab.SetActive(b);
        if (b)
        {
            TagMgr.MSCloudCtl.SetCloudColor(false);

        }
	}
	
	/// <summary>
	/// AllOff runs before store_02 is set because AllOff itself hides store_02; in the other order,
	/// the coin screen would end up hidden.
	/// </summary>
	public void Coin_SetActive(bool b){
		if(b){
			AllOff();
			
		}
		store_02.SetActive(b);
	}

	public void Cash_SetActive(bool b){
    	if(b){
			AllOff();
			
		}
		store_02.SetActive(b);
	}

/// <summary>
/// Option_SetActive(true) clears every panel through AllOff before showing options.
/// </summary>
public void Option_SetActive(bool b){
    	if(b){
    		AllOff();	
		}
		option.SetActive(b);
	}
	
	public void Profile_SetActive(bool b){
		Profile.SetActive(b);
		
	}

	public void Rank_SetActive(bool b){
		Rank.SetActive(b);		
	}

	/// <summary>
	/// The daily list is shown together with the quest panel and the accumulated list is set to the
	/// opposite, so opening the panel always starts on the daily tab.
	/// </summary>
	public void Quest_SetActive(bool b){		
        quest.SetActive(b);
        dailyQuest.SetActive(b);
        accumulateQuest.SetActive(b == true ? false : true);
               
	}

    /// <summary>
    /// Stores 2 in prefs so that Loading no longer shows the camp notice on later starts.
    /// </summary>
    public void Choice_Camp_Pop_OK(){
        TableMgr.choice_camp_pop = 2;
        TableMgr.SaveForPrefs();

        choice_camp_pop.SetActive(false);
    }

    /// <summary>
    /// The camp chooser opens in choosing mode only while userGroup is 0. Opening it also dismisses
    /// the camp notice and saves its flag as 2, the same as Choice_Camp_Pop_OK.
    /// </summary>
    public void CampChoice_SetActive(bool b){

        campChoice.SetActive(b);

        if (TagMgr.CampChoice != null)
        {
            if (Constant.Instance.userGroup == 0)
                TagMgr.CampChoice.SetCampChoice(true);
            else
                TagMgr.CampChoice.SetCampChoice(false);
        }

        if (b)
        {            
            if (choice_camp_pop.activeSelf)
            {
                TableMgr.choice_camp_pop = 2;
                TableMgr.SaveForPrefs();
                choice_camp_pop.SetActive(false);
            }
        }
    }
    
    /////main(lobby) to ****
    public void Main_GoMissionEp(){
		Main_SetActive(false);
		MissionEp_SetActive(true);
	}
	
	public void Main_GoStore(){
		Main_SetActive(false);
		Store_SetActive(true);
    }

    /// <summary>
    /// Coin and cash share store_02; UIGrid_M is the list shown for coin and UIGrid_G the list for
    /// cash.
    /// </summary>
    public void Main_GoCoin()
    {     
        Main_SetActive(false);
        Coin_SetActive(true);

        UIGrid_G.SetActive(false);
        UIGrid_M.SetActive(true);   
    }
    public void Main_GoCash()
    {      
        Main_SetActive(false);
        Cash_SetActive(true);
        UIGrid_G.SetActive(true);
        UIGrid_M.SetActive (false);
    }
        
	public void Main_GoOption(){
		Main_SetActive(false);
        Option_SetActive(true);
	}
	
	public void Main_GoProfile(){
		Main_SetActive(false);
		Profile_SetActive(true);
	}

	public void Main_GoLab(){
		Main_SetActive(false);
		Lab_SetActive(true);
	}

	public void Main_GoCallHome(){
        if (Debug.isDebugBuild)
        {
            Debug.Log("Main_GoCallHome");
        }

		TagMgr.pushAndroid.CallAndroidAPIShopDeveloperSiteGoogle();
	}
	
	public void Main_GoCallMarket(){
		TagMgr.pushAndroid.CallAndroidAPIMarketVelrovo();
	}

    public void Main_GoCampChoice()
    {
        CampChoice_SetActive(true);
    }

	public void Main_Left(){
		TagMgr.MainPivot.SetLeft();
	}
	
	public void Main_Right(){
		TagMgr.MainPivot.SetRight();
	}
	
	//////missionEp to ********
	public void MissionEp_GoMain(){
		MissionEp_SetActive(false);
		Main_SetActive(true);
	}
	
	/// <summary>
	/// Records MissionInfo in the static state so the menu reopens this panel after the game scene.
	/// </summary>
	public void MissionEp_GoMissionInfo(){
		state = STATE.MissionInfo;
		MissionEp_SetActive(false);
		MissionInfo_SetActive(true);
	}
	
	/// <summary>
	/// Records Custom in the static state, then calls Init after the panel is active.
	/// </summary>
	public void MissionEp_GoCustomMission(){
		state = STATE.Custom;
		MissionEp_SetActive(false);
		CustomMission_SetActive(true);
		TagMgr.CustomCtl.Init();
	}
	
	/////mission Info to ******
	public void MissionInfo_GoEp(){
		MissionInfo_SetActive(false);
		MissionEp_SetActive(true);
	}	

	/////Mission Info
	public void MissionInfo_StartMission(){
        if (EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] > -1)
        {
			TableMgr.LastSelMission = EpisodeCtl.selectIdx;		
            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView = null;
            }

            CustomOnClick.isCustomMission = false;
            LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
            SceneManager.LoadScene("LoadingUIScene");
		}
	}
	
	//////CustomMission to missionEp
	public void CustomMission_GoMissionEp(){
		CustomMission_SetActive(false);
		MissionEp_SetActive(true);
	}
	
	////store to main
	public void Store_GoMain(){
        if (TagMgr.Store.store_info_popup.activeSelf)
        {
            TagMgr.Store.store.SetActive(true);
            TagMgr.Store.store_info_popup.SetActive(false);

        }
        else  
        {          
            Store_SetActive(false);
            Main_SetActive(true);
        }
	}

	/// <summary>
	/// Both coin and cash are turned off because they share store_02, and either may have been
	/// opened.
	/// </summary>
	public void Coin_GoMain(){    	
		Coin_SetActive(false);
        Cash_SetActive(false);        
		Main_SetActive(true);
	}
	
    public void Cash_GoMain(){
    	Cash_SetActive(false);
	    Coin_SetActive(false);
		Main_SetActive(true);
	}
	
	//////option to main
	public void Option_GoMain(){
        // Options are saved to prefs before leaving the panel.
        TableMgr.SaveForPrefs();
		Option_SetActive(false);
		Main_SetActive(true);
		
	}
	
	  //////profile to main
	public void Profile_GoMain(){
		Profile_SetActive(false);
		Main_SetActive(true);		
	}

	public void Lab_GoMain(){
		Lab_SetActive(false);
		Main_SetActive(true);		
	}


	/// <summary>
	/// Main_SetActive hides the Quest overlay, so no separate hide is needed here.
	/// </summary>
	public void Quest_GoMain(){
		Main_SetActive(true);
	}

	/// <summary>
	/// The tab switches even when offline; popup 23 then warns that there is no connection.
	/// </summary>
	public void Quest_GoDairyQuest(){
        dailyQuest.SetActive(true);
        accumulateQuest.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {

        }
        else
        {
            CreatePopup(23);           
        }
	}
	
	public void Quest_GoAccumulateQuest(){
        dailyQuest.SetActive(false);
        accumulateQuest.SetActive(true);
        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {

        }
        else
        {
            CreatePopup(23);           
        }
	}	


    public void Main_GoQuest()
    {
        Main_SetActive(false);
        Quest.Instance.Visible(true);
    }

	public void Rank_GoMain(){
		allRank.SetActive(false);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);
		Rank_SetActive(false);
		Main_SetActive(true);
	}

    /// <summary>
    /// Shows the all-rank tab and requests its data, or shows popup 23 when offline.
    /// </summary>
    public void Rank_GoAllRank()
    {
        allRank.SetActive(true);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {         
            AllRank();    
        }
        else
        {           
            CreatePopup(23);
        }
    }

    /// <summary>
    /// Runs only while the counter is 0. When RankManager allows a request, two are sent: the rank
    /// document and the player's rank on the rankName board. Otherwise the ranks RankManager
    /// already holds are shown after 0.1 s.
    /// </summary>
    private void AllRank()
    {
        if (isAllRankUpdate == 0)
        {
            if (RankManager.Instance.CanReqAllRank)
            {
                RankManager.Instance.SetWaitingAllRank();

                // Set to 1 before either request, so the two responses polled in LateUpdate bring
                // it to 3.
                isAllRankUpdate = 1;
                storageService = sp.BuildStorageService();
                storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION,
                                                      Constant.Instance.rankName, Constant.Instance.rankName,
                                                      callBackAllRank = new StorageResponseRankAll());

                scoreBoardService = sp.BuildScoreBoardService();
                scoreBoardService.GetUserRanking(Constant.Instance.rankName, Constant.Instance.userName,
                                                 callBackMyRank = new ScoreBoardResponseMyRank());
            }
            else
                Invoke("LoadAllRank", 0.1f);
        } 
    }

    /// <summary>
    /// Shows the ranks RankManager already holds and hides the spinner without waiting for the
    /// counter.
    /// </summary>
    public void LoadAllRank()
    {        
        RankManager.Instance.ShowAllRank();
        RankManager.Instance.ShowMyRank();

        allRankLoading.SetActive(false);
    }

    /// <summary>
    /// Opens the rank panel only from the main panel, then loads the all-rank tab the same way
    /// Rank_GoAllRank does.
    /// </summary>
    public void Main_GoRank()
    {
        if (main.activeSelf == false)
            return;

        Main_SetActive(false);       
        Rank_SetActive(true);
        allRank.SetActive(true);
        nationRank.SetActive(false);
        nationMyRank.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            AllRank();
        }
        else
        {
            CreatePopup(23);
        }
    }

	public void Rank_GoNationRank(){
        allRank.SetActive(false);
        nationRank.SetActive(true);
        nationMyRank.SetActive(false);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            NationRank();
        }
        else
        {
            CreatePopup(23);
        }
	}
    /// <summary>
    /// The nation board uses the fixed key "ww1-nation-rank" both as the document key and as the
    /// scoreboard name, and ranks the entry named by userLan instead of the user name. Otherwise it
    /// follows the same request-once pattern as AllRank.
    /// </summary>
    private void NationRank()
    {
        if (isNationRankUpdate == 0)
        {
            if (RankManager.Instance.CanReqNationRank)
            {
                RankManager.Instance.SetWaitingNationRank();
                isNationRankUpdate = 1;
                storageService = sp.BuildStorageService();
                storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION,
                                                    "ww1-nation-rank", "ww1-nation-rank", callBackNationRank = new StorageResponseNationRank());

                scoreBoardService = sp.BuildScoreBoardService();
                scoreBoardService.GetUserRanking("ww1-nation-rank", Constant.Instance.userLan,
                                                    callBackNationMyRank = new ScoreBoardResponseNationMyRank());
            }
            else
                Invoke("LoadNationRank", 0.1f);
            
        }       
    }

    public void LoadNationRank()
    {
        RankManager.Instance.ShowNationRank();
        RankManager.Instance.ShowNationMyRank();
        nationRankLoading.SetActive(false);
    }
	public void Rank_GoNationMyRank(){
        allRank.SetActive(false);
        nationRank.SetActive(false);
        nationMyRank.SetActive(true);

        Constant.Instance.CheckConnect();
        if (Constant.Instance.isConnect)
        {
            NationMyRank();
        }
        else
        {
            CreatePopup(23);
        }
	}

    /// <summary>
    /// The country board is named by userLan, and the player's rank is looked up on it with
    /// userName. Otherwise it follows the same pattern, with the counter isNationUpdate.
    /// </summary>
    private void NationMyRank()
    {
        if (isNationUpdate == 0)
        {
            if (RankManager.Instance.CanReqContryRank)
            {
                RankManager.Instance.SetWaitingContryRank();
                isNationUpdate = 1;
                storageService = sp.BuildStorageService();
                storageService.FindDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.RANK_COLLECTION,
                                                     Constant.Instance.userLan,Constant.Instance.userLan, callBackContryRank = new StorageResponseContryRank());

                scoreBoardService = sp.BuildScoreBoardService();
                scoreBoardService.GetUserRanking(Constant.Instance.userLan, Constant.Instance.userName,
                                                 callBackContryMyRank = new ScoreBoardResponseContryMyRank());
            }
            else
                Invoke("LoadContryRank", 0.1f);
            
        }      
    }

    /// <summary>
    /// Called through Invoke by name from NationMyRank; it shows the held country ranks and hides
    /// nationMyRankLoading.
    /// </summary>
    public void LoadContryRank()
    {
        RankManager.Instance.ShowContryRank();
        RankManager.Instance.ShowContryMyRank();
        nationMyRankLoading.SetActive(false);
    }
}
