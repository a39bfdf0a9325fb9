using UnityEngine;

/// <summary>
/// Own-country ranking panel: the same rows and own line as the global panel.
/// </summary>
public class RankingNationMyCtl : RankingCtl
{
	protected override void Awake()
	{
		TagMgr.RankingNationMyCtl = this;
	}
}
