// Stands in for SystemInfo, Screen, SleepTimeout, SystemLanguage and Handheld (no device: a vibration is only counted).
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_ID") ?? "0123456789abcdef0123456789abcdef"; } }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public enum SystemLanguage
	{
		Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23,
		Portuguese = 28, Russian = 30, Spanish = 34, Thai = 36, Turkish = 37, Vietnamese = 39
	}

	public static class Handheld
	{
		public static int vibrations;                       // for the host: how many times the game asked
		public static void Vibrate() { vibrations++; }
	}
}
