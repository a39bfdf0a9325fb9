// Stands in for the Vungle SDK that VungleMgr and MainUIMgr call. After init an ad is ready;
// a played ad is shown and, on the next frame, reported watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
	public bool IsCompletedView { get; set; }
}

public static class Vungle
{
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

	static bool ready;

	public static void init(string androidAppId, string iosAppId, string winAppId) { ready = true; }
	public static bool isAdvertAvailable() { return ready; }
	public static void onPause() { }
	public static void onResume() { }

	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		if (!ready) return;
		Host.Post(() => { if (onAdFinishedEvent != null) onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true }); });
	}
}
