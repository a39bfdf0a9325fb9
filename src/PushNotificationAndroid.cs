using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;
using AssemblyCSharp;

/// <summary>
/// Unity side of the Android plugin, the counterpart of PushNotificationiOS. Each request names
/// this GameObject, and the Java side answers by sending the on... messages below to it by name,
/// so renaming them or the GameObject breaks delivery.
/// </summary>
public class PushNotificationAndroid : MonoBehaviour
{
	PushNotificationResponse callBack = new PushNotificationResponse ();

	private AndroidJavaObject _javaObject;

	AndroidJavaObject Plugin()
	{
		if (_javaObject == null)
			_javaObject = new AndroidJavaObject("com.game.plugin.PhoneBridge");
		return _javaObject;
	}

	public void RegisterForPush()
	{
		// Restores the token saved on an earlier run; empty until a registration has succeeded once.
		Constant.Instance.deviceToken = PlayerPrefs.GetString("deviceToken");
		Plugin().Call("registerForPush", gameObject.name, Constant.Instance.googleProjectNo);
	}

	public void CallAndroidAPIGetCountry()
	{
		Plugin().Call("getCountry", gameObject.name);
	}

	void onAndroid_Country(string strCountry)
	{
		TableMgr.LoadWorldCode(true);
		for(int i = 0; i < TableMgr.worldCode.Count; i++)
		{
			if(strCountry.Equals(TableMgr.worldCode[i].code))
			{
				Constant.Instance.userLan = TableMgr.worldCode[i].name;
				break;
			}
		}
	}

	public void CallAndroidAPIGetAccount()
	{
		Plugin().Call("getAccount", gameObject.name);
	}

	void onAndroid_Account(string name)
	{
		// Keeps the text before the first '@' as the nick; an empty answer keeps the old nick.
		if (null != name && !name.Equals(string.Empty)) {
			int at = name.IndexOf('@');
			if (at >= 0)
				name = name.Remove(at);
			Constant.Instance.userNick = name;
		}
	}

	public void CallAndroidAPIGetMobileCountryCode()
	{
		Plugin().Call("getMobileCountryCode", gameObject.name);
	}

	void onAndroid_MCC(string mcc)
	{
		Constant.Instance.mcc = mcc;
		// The logo screen waits for this answer before it goes on.
		if (TagMgr.LogoUIMgr != null)
			TagMgr.LogoUIMgr.CheckAndroidAgreed();
	}

	public void CallAndroidAPIGetConnect()
	{
		Plugin().Call("getConnect", gameObject.name);
	}

	void onAndroid_Connect(string ConnectState)
	{
		Constant.Instance.isConnect = ConnectState.Equals("yes");
	}

	public void CallAndroidAPICallPlayGoogleURL()
	{
		Plugin().Call("openURL", Constant.Instance.playGoogleURL);
	}

	public void CallAndroidAPIShopDeveloperSiteGoogle()
	{
		Plugin().Call("openDeveloperPage");
	}

	public void CallAndroidAPIMarketVelrovo()
	{
		Plugin().Call("openMarket");
	}

	public void CallAndroidAPIFacebookOpen(string msg)
	{
		Plugin().Call("facebookOpen", msg);
	}

	void onDidRegisterForRemoteNotificationsWithDeviceToken(string deviceToken)
	{
		Debug.Log("deviceToken" + deviceToken);
		if (deviceToken != null && deviceToken.Length > 0) {
			Constant.Instance.deviceToken = deviceToken;
			PlayerPrefs.SetString("deviceToken", deviceToken);
			PlayerPrefs.Save();
			ServiceAPI sp = new ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey);
			PushNotificationService pn = sp.BuildPushNotificationService ();
			pn.StoreDeviceToken (Constant.Instance.userName, deviceToken, com.shephertz.app42.paas.sdk.csharp.pushNotification.DeviceType.ANDROID, callBack);
		}
	}
}
