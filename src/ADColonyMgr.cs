/*
 * Wraps the AdColony rewarded-video SDK as a singleton that survives scene loads. Start configures
 * one zone and hooks the SDK callbacks, ShowAD plays an ad in that zone, and the reward outcome is
 * passed to the main UI's ADResult.
 */
using UnityEngine;

public class ADColonyMgr : MonoBehaviour
{
  public static ADColonyMgr Instance { get { return _Instance; } }
  private static ADColonyMgr _Instance;

  private string _AppVersion;
  private string _AppId;
  private string _ZoneString;

  void Awake()
  {
    _Instance = GetComponent<ADColonyMgr>();
    DontDestroyOnLoad(gameObject);
  }

  void Start()
  {
    _AppVersion = "1.0";
    _AppId = "YOUR_ADCOLONY_APP_ID";
    _ZoneString = "YOUR_ADCOLONY_ZONE_ID";

    AdColony.Configure(_AppVersion, _AppId, new string[] { _ZoneString });
    AdColony.OnV4VCResult = OnV4VCResult;
    AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
  }

  void OnAdAvailabilityChange(bool available, string zone_id)
  {

  }

  void OnV4VCResult(bool success, string name, int amount)
  {
    TagMgr.MainUIMgr.ADResult(success);
  }

  public void ShowAD()
  {
    // When no ad is ready in the zone the call does nothing, so ADResult is never invoked for that
    // request.
    if (AdColony.IsV4VCAvailable(_ZoneString))
      AdColony.OfferV4VC(false, _ZoneString);
  }
}
