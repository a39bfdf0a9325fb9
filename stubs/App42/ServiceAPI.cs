// Stands in for the App42 C# SDK's entry points (com.shephertz.app42.paas.sdk.csharp): ServiceAPI,
// which builds each service, the App42CallBack every answer goes through, and App42Exception with
// its HTTP and app error codes. The backend behind it is App42Server.
using System;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public class ServiceAPI
	{
		public ServiceAPI(string apiKey, string secretKey)
		{
		}

		public user.UserService BuildUserService() { return new user.UserService(); }
		public storage.StorageService BuildStorageService() { return new storage.StorageService(); }
		public customcode.CustomCodeService BuildCustomCodeService() { return new customcode.CustomCodeService(); }
		public game.ScoreBoardService BuildScoreBoardService() { return new game.ScoreBoardService(); }
		public timer.TimerService BuildTimerService() { return new timer.TimerService(); }
		public pushNotification.PushNotificationService BuildPushNotificationService() { return new pushNotification.PushNotificationService(); }
	}

	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception ex);
	}

	public class App42Exception : Exception
	{
		readonly int httpErrorCode, appErrorCode;

		public App42Exception(string details, int httpErrorCode, int appErrorCode) : base(details)
		{
			this.httpErrorCode = httpErrorCode;
			this.appErrorCode = appErrorCode;
		}

		public int GetHttpErrorCode() { return httpErrorCode; }
		public int GetAppErrorCode() { return appErrorCode; }
	}
}

// src imports these two namespaces (MainUIMgr: push, PushNotificationiOS: userProfile) and uses
// nothing from them; one internal type each makes the namespace exist.
namespace com.shephertz.app42.paas.sdk.csharp.push { static class NamespaceOnly { } }
namespace com.shephertz.app42.paas.sdk.csharp.userProfile { static class NamespaceOnly { } }
