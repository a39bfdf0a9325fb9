using UnityEngine;

/// <summary>
/// One row of the nation ranking below the three podium places: rank, flag, nation and score.
/// </summary>
public class NationRankOnClick : MonoBehaviour
{
	public UILabel rank;
	public UISprite nation;
	public UILabel nationName;
	public UILabel score;

	public void Init()
	{
		rank.text = string.Empty;
		nation.spriteName = string.Empty;
		nationName.text = string.Empty;
		score.text = string.Empty;
	}

	public void SetText(string lan, double s, int r)
	{
		rank.text = r.ToString();
		nation.spriteName = lan;
		nationName.text = lan;
		score.text = s.ToString("n0");
	}
}
