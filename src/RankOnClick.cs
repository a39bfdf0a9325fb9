using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One row of the global or own-country ranking: rank, flag, nickname and score.
/// </summary>
public class RankOnClick : MonoBehaviour
{
	public UILabel rank;
	public UISprite nation;
	public UILabel nickName;
	public UILabel score;

	public void Init()
	{
		rank.text = string.Empty;
		nation.spriteName = string.Empty;
		nickName.text = string.Empty;
		score.text = string.Empty;
	}

	public void SetText(int r, double s, string nick, string lan)
	{
		rank.text = r.ToString();
		nation.spriteName = lan;
		nickName.text = nick;
		score.text = s.ToString("n0");
	}

	// The user document of a score holds the nick and the language under the user keys.
	public void SetText(JSONObject user, double s, int r)
	{
		SetText(r, s, user.GetField(Constant.Instance.userNickKey).str, user.GetField(Constant.Instance.userLanKey).str);
	}
}
