// The phone's side of the Android bridge: sends the answers LogoUIMgr's boot waits for to the
// "pushObj" object (PushNotificationAndroid), as the Java plugin would. Settings: PHONE_COUNTRY
// (default "US"), PHONE_ACCOUNT ("pilot@example.com"), PHONE_MCC ("310"; with "450" the terms
// agreement opens first, and the player accepts both terms).
using System;
using UnityEngine;

public static class Phone
{
	static string Env(string name, string value) { return Environment.GetEnvironmentVariable(name) ?? value; }

	public static void Send(string method, string value)
	{
		Host.Find<PushNotificationAndroid>().SendMessage(method, value);
	}

	// Steps until the logo screen has made its push object, then answers country, account and MCC
	// (and accepts the terms if the agreement popup opens).
	public static void Answer()
	{
		Host.StepUntil(() => Host.Find<PushNotificationAndroid>() != null, 100);
		Send("onAndroid_Country", Env("PHONE_COUNTRY", "US"));
		Send("onAndroid_Account", Env("PHONE_ACCOUNT", "pilot@example.com"));
		Send("onAndroid_MCC", Env("PHONE_MCC", "310"));
		Host.Step();
		AgreedVelrovo agreed = Host.Find<AgreedVelrovo>();
		if (agreed != null)
		{
			agreed.SendMessage("agreedPersonSuccess", "Y");
			agreed.SendMessage("agreedUseSuccess", "Y");
		}
	}
}
