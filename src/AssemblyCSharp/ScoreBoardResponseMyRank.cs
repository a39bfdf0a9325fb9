/*
 * Handles the reply to a request for the player's own score. RankManager receives the first score
 * when the list has one and is then told to show it. The reply text is kept and the status is set
 * to STATUS_SUCCESS, while a failure keeps the exception text and codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp
{
	public class ScoreBoardResponseMyRank : App42CallBack
	{

		private string result = string.Empty;
		private int httpErrorCode;
		private int appErrorCode = Constant.STATUS_WAITING;

		public void OnSuccess(object obj)
		{
			Game game = obj as Game;
			if (obj != null) {
				IList<Game.Score> scoreList = game.GetScoreList ();
				// Only the first entry is used; any further entries are ignored.
				if (scoreList != null && scoreList.Count > 0) 
				{
					Singleton<RankManager>.Instance.SetMyRank(scoreList[0]);
				}
				Singleton<RankManager>.Instance.ShowMyRank();
				result = game.ToString ();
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
