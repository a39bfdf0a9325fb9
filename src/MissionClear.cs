using UnityEngine;

// The in-game list of objectives with their progress: move, kill, score; and whether this mission
// protects a target (Pause keeps some items off then).
public class MissionClear : MonoBehaviour
{
	public UILabel move;
	public UILabel kill;
	public UILabel score;

	[System.NonSerialized]
	public bool Protect_OnOff = false;

	void Awake()
	{
		TagMgr.MissionClear = this;
	}

	public void MissionUpdate()
	{
		NPCMgr mgr = TagMgr.NPCMgr;
		TableMgr.Mission mission = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()];

		Protect_OnOff = mgr.Protect_OnOff;

		SetText( move, mission.Move_OnOff.Equals(1), mgr.Move_SucConditionCur, mgr.Move_SucCondition );
		SetText( kill, mission.Kill_OnOff.Equals(1), mgr.Kill_SucCondition1Cur + mgr.Kill_SucCondition2Cur + mgr.Kill_SucCondition3Cur,
			mgr.Kill_SucCondition1 + mgr.Kill_SucCondition2 + mgr.Kill_SucCondition3 );
		SetText( score, mission.Score_OnOff.Equals(1), mgr.Score_SucConditionCur, mgr.Score_SucCondition );
	}

	void SetText( UILabel label, bool onOff, int cur, int max )
	{
		label.enabled = onOff;
		label.text = ( cur < max ? cur : max ).ToString() + " / " + max.ToString();
	}
}
