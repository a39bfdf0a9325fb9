/*
 * Drives startup as a state machine polled in LateUpdate. Start sets up Google Play Games, the
 * App42 ServiceAPI and a persistent push object, then parks type on an unnamed value that no case
 * handles until CheckAndroidAgreed, AgreedNext or LoginCallBackGPGS moves it on. After a logo
 * delay, the states chain asynchronous App42 calls: authenticate or create the user, find, insert
 * or update the user document, run the version check, then write the document back. Each call gets
 * a fresh callback object that is polled every frame. The chain ends in MoveScene with type CNT on
 * success, on error or when the 15 s timeout fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class LogoUIMgr : MonoBehaviour 
{	
	/// <summary>
	/// Besides these names, unnamed states are made by casting integers (20000, 1000, 101, 102,
	/// 105). CNT has no case, so LateUpdate does nothing once it is reached.
	/// </summary>
	public enum LOGO_TYPE { Agreed, GOOGLE, PURPLE, FEEL, GOOGLE_PLAY, Authenticate, AppVersionCheck, AccountLocked, CheckDB, CNT }
	public LOGO_TYPE type = LOGO_TYPE.GOOGLE;
	public GameObject googleLogo;
	public GameObject purple;
	public GameObject feel;
	public GameObject LoadingTitle;

	public Transform    loadingBar;
	
    public GameObject   _Popup;
    public GameObject   _WaitPopup;

    public Transform    Anchor; 
	
	public GameObject	mark_icon;
	
	public float        DelayTime   = 1.5f;
	/// <summary>
	/// Keeps the inspector DelayTime so a logo countdown can be restored after it runs out.
	/// LoginCallBackGPGS overwrites DelayTime with 0.3 but leaves this copy alone.
	/// </summary>
	private float       DelayTimeBackup;

    private float       m_fElapsedTimer;

	private com.shephertz.app42.paas.sdk.csharp.ServiceAPI sp;
	private com.shephertz.app42.paas.sdk.csharp.user.UserService userService;
	/// <summary>
	/// Each request replaces its callback with a new instance, so a polling state reads only the
	/// result of the latest call it started.
	/// </summary>
	private AssemblyCSharp.UserResponseAuthenticate callBackAuthenticate;
	private AssemblyCSharp.UserResponseCreate callBackCreate;

	private com.shephertz.app42.paas.sdk.csharp.storage.StorageService storageService;
	private AssemblyCSharp.StorageResponseInsert callBackInsert;
	private AssemblyCSharp.StorageResponseFindDocumentKeyValue callBackFindDocumentByKeyValue;
	
	private com.shephertz.app42.paas.sdk.csharp.customcode.CustomCodeService customCodeService;
	private AssemblyCSharp.CustomCodeResponseAppVersionCheck callBackCustomCodeResponseAppVersionCheck;

	/// <summary>
	/// Kept out of Unity serialization; CreateWaitPopup pushes each wait popup here.
	/// </summary>
	[System.NonSerialized]
	public Stack waitPopup = new Stack();

	private AssemblyCSharp.Constant cons = AssemblyCSharp.Constant.Instance;
	/// <summary>
	/// isAuthenticate arms the timeout counted down in authentTime. isMainMenuLoading is set only
	/// by that timeout and makes LateUpdate skip the state machine from then on.
	/// </summary>
	private bool isAuthenticate = false;
	private bool isMainMenuLoading = false;
	private float authentTime = 15f;
	
	void Start ()
	{
		CrossPromotionMgr.Instance.CheckPromotion();
		// Only the first instance runs setup; a later one finds TagMgr.LogoUIMgr already set and
		// skips all of it.
		if (TagMgr.LogoUIMgr == null)
		{
		    TagMgr.LogoUIMgr = this;

			// The device identifier becomes the App42 user name, and Authenticate pairs it with
			// cons.password, so the account is tied to the device.
			cons.userName = SystemInfo.deviceUniqueIdentifier;
			
			TableMgr.LoadForPrefs();
			
			googleLogo.SetActive(false);
			purple.SetActive(false);
			feel.SetActive(false);
			LoadingTitle.SetActive(false);

    		DelayTimeBackup = DelayTime;

			// No case matches this value, so the machine idles while the purple logo shows, until
			// another method sets type.
			type = (LogoUIMgr.LOGO_TYPE)20000;

			
			purple.SetActive(true);
			loadingBar.gameObject.SetActive(false);
			
			GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
				.EnableDeprecatedCloudSave()
				.EnableSavedGames()
				.Build();

		    GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
		    GooglePlayGames.PlayGamesPlatform.Activate();

			
			sp = new com.shephertz.app42.paas.sdk.csharp.ServiceAPI(cons.apiKey, cons.secretKey);

            // The push helper lives on its own object that survives scene loads.
            // TagMgr.pushAndroid holds the reference that the Authenticate and create-user states
            // use.
            var pushObj = new GameObject("pushObj");
            TagMgr.pushAndroid = pushObj.AddComponent<PushNotificationAndroid>();
            DontDestroyOnLoad(pushObj);

			if (TagMgr.pushAndroid != null)
			{
				TagMgr.pushAndroid.CallAndroidAPIGetCountry();
				TagMgr.pushAndroid.CallAndroidAPIGetAccount();
				TagMgr.pushAndroid.CallAndroidAPIGetMobileCountryCode();
			}

			GoogleAnalyticsV3.instance.LogScreen("LogoUIMgr");
		}
	}

	/// <summary>
	/// When mcc equals koreaMCC, an AgreedVelrovo object is created and the machine waits in
	/// Agreed, which does no work, until AgreedNext. Otherwise it goes straight to the PURPLE
	/// countdown.
	/// </summary>
	public void CheckAndroidAgreed()
	{
		if (Constant.Instance.koreaMCC.Equals(Constant.Instance.mcc))
		{
			var agreedObj = new GameObject("AgreedObject");
			agreedObj.AddComponent<AgreedVelrovo>();
			googleLogo.SetActive(false);
			type = LogoUIMgr.LOGO_TYPE.Agreed;
		}
		else
		{
			type = LogoUIMgr.LOGO_TYPE.PURPLE;
		}
	}
	
	public void AgreedNext()
	{
		purple.SetActive(true);
		type = LogoUIMgr.LOGO_TYPE.PURPLE;
	}
	
    /// <summary>
    /// The popup is parented to Anchor and its local transform is reset, so it sits at the anchor
    /// origin at its prefab size whatever the parent's scale.
    /// </summary>
    public void CreatePopup ( int popupidx )
    {
        GameObject pop = (GameObject)Object.Instantiate( _Popup );
        pop.transform.parent = Anchor;
        pop.transform.localPosition = Vector3.zero;
        pop.transform.localRotation = Quaternion.identity;
        pop.transform.localScale = Vector3.one;

        Popup popup = pop.GetComponent<Popup>();
        popup.SetPopup( popupidx );
    }
	
	/// <summary>
	/// Uses popup layout 0 with replaced text, and returns the instance so the caller can close it.
	/// </summary>
	public GameObject CreatePopup(string str)
    {
        GameObject pop = (GameObject)Object.Instantiate( _Popup );
        pop.transform.parent = Anchor;
        pop.transform.localPosition = Vector3.zero;
        pop.transform.localRotation = Quaternion.identity;
        pop.transform.localScale = Vector3.one;

        Popup popup = pop.GetComponent<Popup>();
        popup.SetPopup( 0 );
        popup.SetText( str );
        return pop;
    }

    public void CreateWaitPopup ()
    {
        GameObject waitpop = (GameObject)Object.Instantiate( _WaitPopup );
        waitpop.transform.parent = Anchor;
        waitpop.transform.localPosition = Vector3.zero;
        waitpop.transform.localRotation = Quaternion.identity;
        waitpop.transform.localScale = Vector3.one;

        waitPopup.Push(waitpop);
    }
	
	/// <summary>
	/// Starts the asynchronous App42 login and switches to the Authenticate polling state. It also
	/// resets the timeout, so each call gives the rest of the chain a fresh 15 s.
	/// </summary>
	void Authenticate()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("===================================");
			Debug.Log("UserName : " + cons.userName);
			Debug.Log("UserNick : " + cons.userNick);
		}
		
		userService = sp.BuildUserService();
		userService.Authenticate(cons.userName, cons.password, callBackAuthenticate = new AssemblyCSharp.UserResponseAuthenticate());

		loadingBar.gameObject.SetActive(true);

		isAuthenticate = true;
		authentTime = 15f;
		type = LogoUIMgr.LOGO_TYPE.Authenticate;
	}

	/// <summary>
	/// On success the machine goes to unnamed state 1000, which waits 0.3 s before calling
	/// Authenticate; on failure the application quits.
	/// </summary>
	public void LoginCallBackGPGS(bool result)
	{
		if(result)
		{
			loadingBar.gameObject.SetActive(true);
			DelayTime = 0.3f;
			type = (LogoUIMgr.LOGO_TYPE)1000;
		}
		else
        {
        	Application.Quit();
        }
	}

	void LateUpdate ()
	{
		// Debug builds log the current state every frame.
		if (Debug.isDebugBuild)
		{
			Debug.Log(type.ToString());
		}

		// This timeout runs alongside the state machine until MoveScene clears it. If the whole
		// chain has not finished within 15 s, the game moves on regardless and the machine stops.
		if (isAuthenticate == true)
		{
			authentTime -= Time.deltaTime;
			if (authentTime < 0f)
			{
				MoveScene();
				type = LOGO_TYPE.CNT;
				isAuthenticate = false;
				isMainMenuLoading = true;
			}
		}
		
		if (isMainMenuLoading == true)
		{
			return;
		}
		
		// Values without a case, such as 20000 and CNT, fall through and leave the state
		// unchanged.
		switch(type)
		{
			case LOGO_TYPE.Agreed:
				break;
			case LogoUIMgr.LOGO_TYPE.GOOGLE:
				// GOOGLE and PURPLE count DelayTime down by frame time and restore it from
				// DelayTimeBackup before moving on, so the next countdown starts full.
				DelayTime -= Time.deltaTime;
				if (DelayTime < 0f)
				{
					cons.CheckConnect();
					googleLogo.SetActive(false);
					DelayTime = DelayTimeBackup;
					LoadingTitle.SetActive(true);
                    type = LOGO_TYPE.GOOGLE_PLAY;
				}
                break;
			case LogoUIMgr.LOGO_TYPE.PURPLE:
				DelayTime -= Time.deltaTime;
				if (DelayTime < 0f)
				{
					cons.CheckConnect();
					purple.SetActive(false);
					DelayTime = DelayTimeBackup;
					LoadingTitle.SetActive(true);
                    type = LOGO_TYPE.GOOGLE_PLAY;
				}
				break;
			case LogoUIMgr.LOGO_TYPE.FEEL:
				DelayTime -= Time.deltaTime;
				if (DelayTime < 0f)
				{
					cons.CheckConnect();
					feel.SetActive(false);
					LoadingTitle.SetActive(true);
					type = LogoUIMgr.LOGO_TYPE.GOOGLE_PLAY;
				}
				break;
			case LogoUIMgr.LOGO_TYPE.GOOGLE_PLAY:
				// CheckConnect runs every frame in this state and its result is read at once. With
				// no connection, the chain ends without any App42 call.
				cons.CheckConnect();
				loadingBar.gameObject.SetActive(true);
				if (cons.isConnect)
				{
					Authenticate();
				}
				else
				{
					MoveScene();
					type = LOGO_TYPE.CNT;
				}
				break;
			// Each of the following states polls a callback every frame. STATUS_WAITING means no
			// result yet, so it stays in the same state. Any other unhandled error leaves the
			// chain through MoveScene and CNT.
			case (LOGO_TYPE)1000:
				DelayTime -= Time.deltaTime;
				if (DelayTime < 0f)
				{
					Authenticate();
				}
				break;
			case LogoUIMgr.LOGO_TYPE.Authenticate:
				// Success leads to the lock check or the user-document lookup. The listed codes
				// lead to CreateUser with the same name and password.
				int error = callBackAuthenticate.getAppErrorCode ();
				if ( Constant.STATUS_SUCCESS == error )
				{
					if (TagMgr.pushAndroid != null)
					{
						TagMgr.pushAndroid.RegisterForPush();
					}
					
					if (Constant.Instance.IsAccountLocked == true)
					{
						if (Debug.isDebugBuild)
						{
							Debug.Log("Account Locked !!");
						}
						// The popup is shown, and on the next frame the AccountLocked case loads
						// LoadingUIScene with the menu as target, skipping the storage steps.
						CreatePopup(22);
						type = LOGO_TYPE.AccountLocked;
					}
					else
					{
						storageService = sp.BuildStorageService();
						storageService.FindDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, AssemblyCSharp.Constant.Instance.userName, callBackFindDocumentByKeyValue = new AssemblyCSharp.StorageResponseFindDocumentKeyValue()); 
						type = (LOGO_TYPE)105;
					}
				}
				else if ( Constant.STATUS_WAITING == error )
				{
				}
				else if (error == 2000 || error == 2002 || error == 2006 || error == 2009 || error == 2010 || error == 2011 || error == 2012)
				{
					userService = sp.BuildUserService();
					// The email passed is the user name with cons.emailId appended.
					userService.CreateUser(cons.userName, cons.password, cons.userName + cons.emailId, callBackCreate = new AssemblyCSharp.UserResponseCreate());
					type = (LOGO_TYPE)101;

				}
				else
                {
                    MoveScene();
					type = LOGO_TYPE.CNT;
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log(callBackAuthenticate.getAppErrorCode());
				}
				break;
			case (LOGO_TYPE)101:
				// A created user gets the same document lookup as a normal login, so both paths
				// meet in state 105.
				if ( Constant.STATUS_SUCCESS == callBackCreate.getAppErrorCode())
				{
					if (TagMgr.pushAndroid != null)
					{
						TagMgr.pushAndroid.RegisterForPush();
					}
					
					storageService = sp.BuildStorageService();
					storageService.FindDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, AssemblyCSharp.Constant.Instance.userName, callBackFindDocumentByKeyValue = new AssemblyCSharp.StorageResponseFindDocumentKeyValue());
					type = (LOGO_TYPE)105;
                }
				else if ( Constant.STATUS_WAITING == callBackCreate.getAppErrorCode())
                {                    
                }
                else
                {
                    MoveScene();
					type = LOGO_TYPE.CNT;
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log(callBackCreate.getAppErrorCode());
				}
				break;
			case (LOGO_TYPE)102:
				// A finished insert or update returns to state 105 with a new lookup, which then
				// reads the stored document.
				if ( Constant.STATUS_SUCCESS == callBackInsert.getAppErrorCode() )
				{
					storageService = sp.BuildStorageService();
					storageService.FindDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, AssemblyCSharp.Constant.Instance.userName, callBackFindDocumentByKeyValue = new AssemblyCSharp.StorageResponseFindDocumentKeyValue());
					type = (LOGO_TYPE)105;
                }
				else if ( Constant.STATUS_WAITING == callBackInsert.getAppErrorCode() )
                {                    
                }
                else
                {
					MoveScene();
					type = LOGO_TYPE.CNT;
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log(callBackInsert.getAppErrorCode());
				}
				break;
			case (LOGO_TYPE)105:
				// A pending local update takes precedence over the lookup result. It is written
				// first and the flag is cleared, so the next pass through 105 after state 102 goes
				// on to the fresh lookup.
				if (cons.isUserDataUpdate)
				{
					storageService = sp.BuildStorageService();
					storageService.UpdateDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, cons.userName, cons.GetUserStr(), callBackInsert = new AssemblyCSharp.StorageResponseInsert());
					type = (LOGO_TYPE)102;
					cons.isUserDataUpdate = false;
				}
				else if ( Constant.STATUS_SUCCESS == callBackFindDocumentByKeyValue.getAppErrorCode() )
                {
                    // The version check runs server-side custom code named AppVersionCheck, with
                    // the app version under APP_VERSION_KEY as its only parameter.
                    string servicename = "AppVersionCheck";

					SimpleJSON.JSONClass param = new SimpleJSON.JSONClass();
                    param.Add(cons.APP_VERSION_KEY, cons.APP_VERSION);

                    if (Debug.isDebugBuild)
                    {
                        Debug.Log(param.ToString());
                    }

					customCodeService = sp.BuildCustomCodeService();
					customCodeService.RunJavaCode(servicename, param,  callBackCustomCodeResponseAppVersionCheck = new AssemblyCSharp.CustomCodeResponseAppVersionCheck());
					type = LOGO_TYPE.AppVersionCheck;
                }
                else if ( Constant.STATUS_WAITING == callBackFindDocumentByKeyValue.getAppErrorCode() )
                {
                }
                else if( callBackFindDocumentByKeyValue.getAppErrorCode() == 2601 )
                {
                    cons.UserInit();
					storageService = sp.BuildStorageService();
					storageService.InsertJSONDocument(cons.dbName, cons.USER_COLLECTION, cons.GetUserStr(), callBackInsert = new AssemblyCSharp.StorageResponseInsert()); 
					type = (LOGO_TYPE)102;
                }
                else
                {
                    MoveScene();
					type = LOGO_TYPE.CNT;
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log(callBackFindDocumentByKeyValue.getAppErrorCode());
				}
				break;
			case LOGO_TYPE.AppVersionCheck:
				if ( Constant.STATUS_SUCCESS == callBackCustomCodeResponseAppVersionCheck.getAppErrorCode() )
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log(AssemblyCSharp.Constant.Instance.GetUserStr());
					}
					
					// The value is captured before decrypting, because LoadForDecrypt may
					// overwrite userGoldCS. Any positive amount is moved into userGold and then
					// zeroed.
					int deleteGold = Constant.Instance.userGoldCS;
					TableMgr.LoadForDecrypt(false);
					if (deleteGold > 0)
					{
						Constant.Instance.userGoldCS = 0;
                        Constant.Instance.userFreeAD = 1;
						Constant.Instance.userGold += deleteGold;
					}

					storageService = sp.BuildStorageService();
					// The merged user data is written back, and the result is polled in CheckDB.
					storageService.UpdateDocumentByKeyValue(cons.dbName, cons.USER_COLLECTION, cons.userNameKey, cons.userName, cons.GetUserStr(), callBackInsert = new AssemblyCSharp.StorageResponseInsert());
					type = LOGO_TYPE.CheckDB;
                }
                else if ( Constant.STATUS_WAITING == callBackCustomCodeResponseAppVersionCheck.getAppErrorCode() )
                {
                }
                else
                {
					MoveScene();
					type = LOGO_TYPE.CNT;
				}
				break;
			case LOGO_TYPE.AccountLocked:
				// This state loads the scene directly instead of going through MoveScene.
				LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
				UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingUIScene");
				type = LOGO_TYPE.CNT;
				break;
			case LOGO_TYPE.CheckDB:
				if (Constant.STATUS_SUCCESS == callBackInsert.getAppErrorCode())
				{
					// Only on success is CreateDB set to 1 and the local data saved before
					// leaving. On error the chain leaves without saving.
					Constant.Instance.CreateDB = 1;
					TableMgr.SaveForEncrypt(true);
					
					MoveScene();
					type = LOGO_TYPE.CNT;
                }
                else if (Constant.STATUS_WAITING == callBackInsert.getAppErrorCode())
                {
                }
                else
                {
					MoveScene();
					type = LOGO_TYPE.CNT;
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log(callBackInsert.getAppErrorCode());
				}
				break;
		}
	}
	
	/// <summary>
	/// Clears isAuthenticate so the timeout stops counting, then shows the cross promotion. Callers
	/// set type to CNT afterwards to stop the machine.
	/// </summary>
	public void MoveScene()
	{
		isAuthenticate = false;
		CrossPromotionMgr.Instance.ShowPromotion();
	}
}
