using UnityEngine;

/// <summary>
/// Nation ranking panel: three podium places (flag, name, score), the rows from rank 4 on, and the
/// player's nation line.
/// </summary>
public class RankingNationCtl : MonoBehaviour
{
	public UISprite[] nation;
	public UILabel[] name;
	public UILabel[] score;
	public NationRankOnClick[] rankOnClick;

	public UILabel myRank;
	public UILabel myScore;
	public UILabel myNickName;

	void Awake()
	{
		TagMgr.RankingNationCtl = this;
	}

	public void InitRankOnClick()
	{
		for (int i = 0; i < nation.Length; i++)
		{
			nation[i].spriteName = string.Empty;
			name[i].text = string.Empty;
			score[i].text = string.Empty;
		}
		for (int i = 0; i < rankOnClick.Length; i++)
			rankOnClick[i].Init();
	}
}
