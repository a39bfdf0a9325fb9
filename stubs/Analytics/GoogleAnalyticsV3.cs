// Stands in for the Google Analytics plugin (GoogleAnalyticsV3.instance) that LogoUIMgr calls.
// Nothing is sent from here.
public class GoogleAnalyticsV3
{
	public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

	public void LogScreen(string title) { }
}
