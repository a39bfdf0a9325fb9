using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;


namespace AssemblyCSharp
{
	/// <summary>
	/// Callback for the push service calls of PushNotificationiOS. It only logs the reply or the
	/// exception.
	/// </summary>
	public class PushNotificationResponse:App42CallBack
	{
		public PushNotificationResponse()
		{
		}

		public void OnSuccess(object obj)
		{
			Debug.Log("PushNotification : " + obj);
		}

		public void OnException(Exception e)
		{ 
			Debug.Log("EXCEPTION  :  " + e);
		}
	}
}
