using UnityEngine;

/// <summary>
/// Own-country ranking panel: the rows RankManager and the score callbacks fill, and the player's own line.
/// </summary>
public class RankingNationMyCtl : MonoBehaviour
{
	public RankOnClick[] rankOnClick;

	public UILabel myRank;
	public UILabel myScore;
	public UILabel myNickName;

	void Awake()
	{
		TagMgr.RankingNationMyCtl = this;
	}

	public void InitRankOnClick()
	{
		for (int i = 0; i < rankOnClick.Length; i++)
			rankOnClick[i].Init();
	}
}
