/*
 * Wraps Unity Ads as a singleton that survives scene loads. Start initializes the SDK and sets the
 * result callback, and ShowAD plays the rewarded video placement when it is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityADMgr : MonoBehaviour
{
	public static UnityADMgr Instance { get { return _Instance; } }
	private static UnityADMgr _Instance;
	private ShowOptions Options = new ShowOptions();

	void Awake()
	{
		_Instance = GetComponent<UnityADMgr>();
		
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		string _GameID = "YOUR_UNITY_ADS_GAME_ID";

		Advertisement.Initialize(_GameID);

		Options.resultCallback = HandleShowResult;
	}

	void HandleShowResult (ShowResult result)
	{
		// Only a Finished result counts as success; skipped and failed views report false.
		TagMgr.MainUIMgr.ADResult(result == ShowResult.Finished);
	}

	public void ShowAD()
	{
		if(Advertisement.isReady("rewardedVideo"))
				Advertisement.Show("rewardedVideo", Options);
	}
}
