// Stands in for the App42 SDK's push notification service (com.shephertz.app42.paas.sdk.csharp.pushNotification):
// the server keeps one device token per user; a push to a user needs one. Answers are JSON text.
using System;

namespace com.shephertz.app42.paas.sdk.csharp.pushNotification
{
	public enum DeviceType { iOS, ANDROID }

	public class PushNotificationService
	{
		internal PushNotificationService() { }

		public void StoreDeviceToken(string userName, string deviceToken, DeviceType deviceType, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				App42Server.DeviceTokens[userName] = deviceToken;
				return App42Server.Json(new { userName, deviceToken, type = deviceType.ToString() });
			});
		}

		public void SendPushMessageToUser(string userName, string message, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				if (!App42Server.DeviceTokens.ContainsKey(userName))
					throw new App42Exception("No device token is stored for the user '" + userName + "'.", 404, 1700);
				return App42Server.Json(new { userName, message });
			});
		}
	}
}
