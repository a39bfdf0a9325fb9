/*
 * Wraps the Vungle SDK as a singleton that survives scene loads. It plays incentivized ads and
 * tells the main UI's ADResult whether the view was completed.
 */
using UnityEngine;
using System.Collections.Generic;

public class VungleMgr : MonoBehaviour
{
    public static VungleMgr Instance
    {
        get
        {
            return _Instance;
        }
    }

    private static VungleMgr _Instance;

    Dictionary<string, object> _Options = new Dictionary<string, object>();

    void Awake()
    {
        _Instance = GetComponent<VungleMgr>();

        DontDestroyOnLoad(gameObject);
    }

	void Start()
    {
		_Options["incentivized"] = true;

		Vungle.onAdFinishedEvent += onAdFinishedEvent;

		Vungle.init("YOUR_VUNGLE_APP_ID", "iosAppId", string.Empty);
	}

	/// <summary>
	/// Passes app pause and resume through to the SDK.
	/// </summary>
	void OnApplicationPause (bool pauseStatus)
    {
		if (pauseStatus)
        {
			Vungle.onPause();
		}
        else
        {
			Vungle.onResume();
        }
	}

    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
		TagMgr.MainUIMgr.ADResult(arg.IsCompletedView);
	}

	public void ShowVungle()
	{		
		// Unlike the other ad managers, this plays without first checking that an ad is ready.
		Vungle.playAdWithOptions(_Options);
	}
}
