/*
 * Bridges Unity to native iOS calls for push registration, device UUID, country, account name and
 * connectivity. Each request method names this GameObject as the listener and then calls the
 * native function. The on... methods take the string replies and write them into
 * Constant.Instance. A device token is saved in PlayerPrefs and stored with the App42 push
 * service.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.userProfile;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;
using AssemblyCSharp;

public class PushNotificationiOS : MonoBehaviour
{

	#region iOS Device API
	[DllImport("__Internal")]
	public static extern void registerForRemoteNotifications();

	[DllImport("__Internal")]
	public static extern void setListenerGameObject(string listenerName);

	[DllImport("__Internal")]
	public static extern void udidUsingCFUUID();

	[DllImport("__Internal")]
	public static extern void udidCountry();

	[DllImport("__Internal")]
	public static extern void udidAccount();

	[DllImport("__Internal")]
	public static extern void udidConnect();

	#endregion
	
	/// <summary>
	/// This one instance is shared by both push requests and is exposed through GetcallBack.
	/// </summary>
	PushNotificationResponse callBack = new PushNotificationResponse ();


	public void RegisterForPush()
	{
		// The previously saved token is loaded first, so Constant holds it before native
		// registration answers.
		Constant.Instance.deviceToken = PlayerPrefs.GetString("deviceToken");

		// This is set before the native call so the reply is sent to this GameObject.
		setListenerGameObject(gameObject.name);
		// Trigger The Registration Request
		registerForRemoteNotifications();
	}

	public PushNotificationResponse GetcallBack()
	{
		return callBack;
	}


	public void GetDeviceUniqueIdentifier()
	{
		setListenerGameObject(gameObject.name);
		udidUsingCFUUID();
	}
	
	void oniOS_UUID(string uuid)
	{
		Constant.Instance.userName = uuid;
	}

	public void CalliOSAPIGetCountry()
	{
		setListenerGameObject(gameObject.name);
		udidCountry();
	}

	void oniOS_Country(string strCountry)
	{
		// The first world-code entry whose code equals the reply sets userLan to its name; if
		// nothing matches, userLan is left unchanged.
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

	public void CalliOSAPIGetAccount()
	{
		setListenerGameObject(gameObject.name);
		udidAccount();
	}
	public void oniOS_Account(string name)
	{
		if (null != name && !name.Equals(string.Empty)) {
			char[] tmp = name.ToCharArray();
			for (int i = 0; i < tmp.Length; i++) {
				// Cuts the name at the first '@', so "sam@mail" becomes "sam"; a name without '@'
				// is kept whole.
				if (tmp[i] == '@') {
					name = name.Remove(i);
					break;
				}
			}
			Constant.Instance.userNick = name;
		}
	}

	public void CalliOSAPIGetConnect()
	{
		setListenerGameObject(gameObject.name);
		udidConnect();
	}
	void oniOS_Connect(string ConnectState)
	{
		// Only the exact string "yes" counts as connected; any other value sets isConnect to
		// false.
		if(ConnectState.Equals("yes"))
		{
			Constant.Instance.isConnect = true;
		}
		else
		{
			Constant.Instance.isConnect = false;
		}
	}

	#region iOS Service API

	private void onDidRegisterForRemoteNotificationsWithDeviceToken(string deviceToken)
	{
		Debug.Log("deviceToken" + deviceToken);
		// Empty or null tokens are ignored. The token is registered under
		// Constant.Instance.userName, so the UUID reply has to have arrived first.
		if (deviceToken != null && deviceToken.Length > 0) {
			registerDeviceTokenToApp42PushNotificationService (deviceToken, Constant.Instance.userName);
		}
	}

	private void onDidFailToRegisterForRemoteNotificationsWithError(string error)
	{
		Debug.Log(error);
	}
	
	private void onPushNotificationsReceived(string pushMessageString)
	{
		Debug.Log(pushMessageString);
	}
	#endregion

	void registerDeviceTokenToApp42PushNotificationService(string devToken,string userName)
	{
		Constant.Instance.deviceToken = devToken;
		// Persisting the token lets RegisterForPush reload it on the next launch.
		PlayerPrefs.SetString("deviceToken",devToken);
		PlayerPrefs.Save();
		Debug.Log("registerDeviceTokenToApp42PushNotificationService   Called");
		ServiceAPI sp = new ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey);
		PushNotificationService pn = sp.BuildPushNotificationService ();
		pn.StoreDeviceToken (Constant.Instance.userName, devToken, com.shephertz.app42.paas.sdk.csharp.pushNotification.DeviceType.iOS, callBack);
	}									

	void SendPushToUser(string userName,string message)
	{
		Debug.Log("SendPushToUser Called");
		ServiceAPI sp = new ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey);
		PushNotificationService pn = sp.BuildPushNotificationService ();
		pn.SendPushMessageToUser(userName,message, callBack);
	}

	private void onDidRegisterUserNotificationSettings(string setting)
	{
		Debug.Log("setting"+setting);
	}

}
