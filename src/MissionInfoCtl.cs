using UnityEngine;

// 미션 정보: mSelectIdx 는 고른 에피소드 안의 미션 칸 (EpisodeCtl.missionIdx)
public class MissionInfoCtl : MonoBehaviour
{
	public static int mSelectIdx = 0;

	public UILabel missionTitle;
	public UILabel missionOrder;

	void Awake()
	{
		TagMgr.MissionInfoCtl = this;
	}

	// 고른 미션과 난이도의 제목, 목표를 보여준다
	public void UpdateMission()
	{
		if (EpisodeCtl.missionIdx[mSelectIdx] < 0)
			return;

		int idx = EpisodeCtl.CurrentMissionIdx();
		if (idx >= TableMgr.mission_text.Count)
		{
			Debug.Log("MissionInfoCtl UpdateMission Idx Error!:: " + idx);
			return;
		}

		missionTitle.text = GetText("MissTitle_", idx);
		missionOrder.text = GetText("MissOrder_", idx);
	}

	private string GetText(string field, int idx)
	{
		// 인도네시아어는 Taiwanese 열을 쓴다 (TableMgr.EpisodeGetText 와 같이)
		string lan = TableMgr.language == TableMgr.Language.Indonesian ? "Taiwanese" : TableMgr.language.ToString();
		System.Reflection.FieldInfo info = typeof(TableMgr.Mission_Text).GetField(field + lan);
		return info == null ? string.Empty : (string)info.GetValue(TableMgr.mission_text[idx]);
	}
}
