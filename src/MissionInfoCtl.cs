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

		int text = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Text;
		missionTitle.text = TableMgr.MissionText_MissTitle(text);
		missionOrder.text = TableMgr.MissionText_MissOrder(text);
	}
}
