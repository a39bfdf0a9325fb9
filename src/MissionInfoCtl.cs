using UnityEngine;
using AssemblyCSharp;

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

	// 화면이 열릴 때마다 (임무를 마치고 돌아올 때도) 고른 미션을 보여준다
	void OnEnable()
	{
		UpdateMission();
	}

	// 미션 칸 버튼: 칸에 미션이 있고 저장에 열림(1) 또는 클리어(2)로 있을 때만 고른다 (TableMgr.SaveCheckResult 가 쓰는 자리)
	public void SelectMission(int slot)
	{
		byte[] save = EpisodeCtl.GetGroup() == 1 ? Constant.Instance.saveData1 : Constant.Instance.saveData2;
		byte state = save[TableMgr.MISSION_MAX * (3 * EpisodeCtl.selectIdx + DifficultyBtn.DifficultyLevel) + 20 + slot];
		if (EpisodeCtl.missionIdx[slot] < 0 || (state != 1 && state != 2))
			return;

		mSelectIdx = slot;
		UpdateMission();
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
