using UnityEngine;

/// <summary>
/// Global ranking panel: the rows RankManager and the score callbacks fill, and the player's own line.
/// </summary>
public class RankingCtl : MonoBehaviour
{
	public RankOnClick[] rankOnClick;

	public UILabel myRank;
	public UILabel myScore;
	public UILabel myNickName;

	protected virtual void Awake()
	{
		TagMgr.RankingCtl = this;
	}

	public void InitRankOnClick()
	{
		for (int i = 0; i < rankOnClick.Length; i++)
			rankOnClick[i].Init();
	}
}
