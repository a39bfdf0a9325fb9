using UnityEngine;

// 로비와 연구소의 기체 선택 (좌/우로 기체 테이블을 돌고 "Fighter" 로 저장)
public class MainPivot : MonoBehaviour
{
	public enum eTYPE
	{
		LOBBY,
		LAB,
	}

	public static eTYPE type = eTYPE.LOBBY;
	public static int selectIdx = 0;

	void Awake()
	{
		TagMgr.MainPivot = this;
	}

	public int GetTableIdx()
	{
		return selectIdx;
	}

	public void SetLeft()
	{
		Select(selectIdx - 1);
	}

	public void SetRight()
	{
		Select(selectIdx + 1);
	}

	// 기체를 산 뒤 다시 보여준다
	public void ReSet()
	{
		Select(selectIdx);
	}

	private void Select(int idx)
	{
		int count = TableMgr.fighter.Count;
		selectIdx = (idx % count + count) % count;

		PlayerPrefs.SetInt("Fighter", selectIdx);
		PlayerPrefs.Save();

		if (type == eTYPE.LAB && TagMgr.lab != null)
			TagMgr.lab.UpdateData();

		if (Debug.isDebugBuild)
			Debug.Log("MainPivot.selectIdx : " + selectIdx);
	}
}
