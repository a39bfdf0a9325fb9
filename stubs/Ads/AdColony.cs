// Stands in for the AdColony SDK (rewarded "V4VC" videos) that ADColonyMgr and MainUIMgr call.
// A configured zone has a video ready; an offered video is shown and, on the next frame,
// reported watched through OnV4VCResult.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public delegate void AdAvailabilityChangeDelegate(bool available, string zone_id);

	public static V4VCResultDelegate OnV4VCResult;
	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;

	static readonly HashSet<string> zones = new HashSet<string>();

	public static void Configure(string app_version, string app_id, params string[] zone_ids)
	{
		foreach (string zone in zone_ids)
		{
			zones.Add(zone);
			Host.Post(() => { if (OnAdAvailabilityChange != null) OnAdAvailabilityChange(true, zone); });
		}
	}

	public static bool IsV4VCAvailable(string zone_id) { return zones.Contains(zone_id); }

	public static void OfferV4VC(bool postPopup, string zone_id)
	{
		if (!IsV4VCAvailable(zone_id)) return;
		Host.Post(() => { if (OnV4VCResult != null) OnV4VCResult(true, string.Empty, 0); });
	}
}
