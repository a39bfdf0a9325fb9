// Stands in for Unity Ads (UnityEngine.Advertisements) that UnityADMgr calls. After Initialize
// an ad is ready; a shown ad is reported finished to the options' resultCallback on the next frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }
		public static bool isReady(string placementId) { return initialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
			Host.Post(() => { if (options != null && options.resultCallback != null) options.resultCallback(result); });
		}
	}
}
