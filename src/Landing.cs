using UnityEngine;
using AssemblyCSharp;
using UnityEngine.SceneManagement;

// The end of a mission: pays what was picked up (and the clear reward when complete), saves the
// result, reports it to Google Play and, after the landing, goes back to the lobby through the
// loading scene.
public class Landing : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isComplete = false;

	public UILabel label;			// the gold this mission brought
	public float delayTime = 3.0f;

	private float endTime;

	void Start()
	{
		TagMgr.GameMgr.isPause = true;
		Time.timeScale = 0;

		TableMgr.Mission mission = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()];
		int bp = TagMgr.DropItemMgr.BP;
		int m = TagMgr.DropItemMgr.Mmoney;
		int gold = TagMgr.DropItemMgr.gold;
		if( isComplete )
		{
			bp += mission.ClearRewardStar1;
			m += mission.ClearRewardM1;
			gold += mission.ClearRewardG1;
		}
		else
		{
			bp -= mission.FailPenaltyStar1;
		}
		bp += Constant.Instance.userBP;
		Constant.Instance.UpdateUser( bp < 0 ? 0 : bp, Constant.Instance.userM + m, Constant.Instance.userGold + gold );

		TableMgr.LastMissionSuccess = isComplete;
		if( MainUIMgr.isTutorial )
			TableMgr.SaveForEncrypt( true );
		else
			TableMgr.SaveCheckResult( isComplete );
		GooglePlayCtl.CheckGoogleAchievement();

		label.text = gold.ToString( "n0" );
		endTime = Time.realtimeSinceStartup + delayTime;
	}

	void Update()
	{
		if( endTime > Time.realtimeSinceStartup )
			return;

		enabled = false;
		if( MainUIMgr.isTutorial )
			MainUIMgr.SetState( MainUIMgr.STATE.Main );
		else if( CustomOnClick.isCustomMission )
			MainUIMgr.SetState( MainUIMgr.STATE.Custom );
		else
			MainUIMgr.SetState( MainUIMgr.STATE.MissionInfo );
		MainUIMgr.isTutorial = false;

		Time.timeScale = 1;
		LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
		SceneManager.LoadScene( "LoadingUIScene" );
	}
}
