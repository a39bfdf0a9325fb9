/*
 * Follows the same flow as the global ranking handler but targets TagMgr.RankingNationMyCtl. A
 * Game reply is written row by row and marks success, while an App42Exception stores its message
 * and HTTP and app error codes for the three getters.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp
{
	/// <summary>
	/// Fills the national ranking rows; the status stays STATUS_WAITING until a reply arrives.
	/// </summary>
	public class ScoreBoardResponseContryRank : App42CallBack
	{

		private string result = string.Empty;
		private int httpErrorCode;
		private int appErrorCode = Constant.STATUS_WAITING;

		public void OnSuccess(object obj)
		{
			// Clearing happens before the type check, so any reply empties the national rows.
			TagMgr.RankingNationMyCtl.InitRankOnClick();
			if(obj is Game)
			{
				Game game = (Game)obj;
				for (int i = 0; i < game.GetScoreList().Count; i++) 
				{
					// The rank shown is i+1, so index 0 becomes rank 1.
					TagMgr.RankingNationMyCtl.rankOnClick[i].SetText(new JSONObject(game.GetScoreList()[i].GetJsonDocList()[0].GetJsonDoc()),
					                 game.GetScoreList()[i].GetValue(), i+1);
				}
				appErrorCode = Constant.STATUS_SUCCESS;
			}
		}

		public void OnException(Exception e)
		{
			result = e.ToString();
			App42Exception ae = (App42Exception)e;
			httpErrorCode = ae.GetHttpErrorCode();
			appErrorCode = ae.GetAppErrorCode();
		}

		public string getResult()
		{
			return result;
		}

		public int getHttpErrorCode()
		{
			return httpErrorCode;
		}

		public int getAppErrorCode()
		{
			return appErrorCode;
		}

	}
}
