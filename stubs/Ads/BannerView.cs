// Stands in for the AdMob banner (GoogleMobileAds.Api) that MainUIMgr and Popup call: a banner
// shows once its ad is loaded and then holds the shown/hidden state it is given.
namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public bool IsShown { get; private set; }   // for the host: what the player sees
		bool loaded, destroyed;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) { if (!destroyed) loaded = IsShown = true; }
		public void Show() { if (loaded && !destroyed) IsShown = true; }
		public void Hide() { IsShown = false; }
		public void Destroy() { destroyed = true; IsShown = false; }
	}
}
