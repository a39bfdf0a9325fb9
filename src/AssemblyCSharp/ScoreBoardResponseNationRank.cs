/*
 * Fills the nation ranking screen from a Game leaderboard reply and records how the call ended so
 * a caller can poll for it. OnSuccess first resets the row list held by TagMgr.RankingNationCtl.
 * It then writes the top three scores into that control's nation, name and score widget arrays and
 * hands each later score to a rankOnClick row. OnException stores the exception text and both
 * App42 codes instead, and the getters return whatever those two callbacks last set.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.game;
using TagPlus;
using TagPlus.Page;
using TagPlus.Control;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace AssemblyCSharp
{
    /// <summary>
    /// Callback for the nation leaderboard query. appErrorCode stays STATUS_WAITING until a Game
    /// reply or an exception arrives, so callers can poll getAppErrorCode.
    /// </summary>
    public class ScoreBoardResponseNationRank : App42CallBack
    {
        int httpErrorCode;
        string result = string.Empty;
        int appErrorCode = Constant.STATUS_WAITING;

        public void OnSuccess(object obj)
        {
            // This runs before the type check, so the rows are reset even when the reply turns out
            // not to be a Game.
            TagMgr.RankingNationCtl.InitRankOnClick();
            if (obj is Game)
            {
                Game game = (Game)obj;
                for (int i = 0; i < game.GetScoreList().Count; ++i)
                {
                    // Indexes 0 to 2 fill the top widgets at the same index, and the user name is
                    // also used as the nation sprite name.
                    if (0 == i)
                    {
                        TagMgr.RankingNationCtl.nation[i].spriteName = game.GetScoreList()[i].GetUserName();
                        TagMgr.RankingNationCtl.name[i].text = game.GetScoreList()[i].GetUserName();
                        // The "n0" format adds group separators and no decimals, so 12345 is shown
                        // as "12,345" under a culture that uses commas.
                        TagMgr.RankingNationCtl.score[i].text = game.GetScoreList()[i].GetValue().ToString("n0");
                    }
                    else if (1 == i)
                    {
                        TagMgr.RankingNationCtl.nation[i].spriteName = game.GetScoreList()[i].GetUserName();
                        TagMgr.RankingNationCtl.name[i].text = game.GetScoreList()[i].GetUserName();
                        TagMgr.RankingNationCtl.score[i].text = game.GetScoreList()[i].GetValue().ToString("n0");
                    }
                    else if (2 == i)
                    {
                        TagMgr.RankingNationCtl.nation[i].spriteName = game.GetScoreList()[i].GetUserName();
                        TagMgr.RankingNationCtl.name[i].text = game.GetScoreList()[i].GetUserName();
                        TagMgr.RankingNationCtl.score[i].text = game.GetScoreList()[i].GetValue().ToString("n0");
                    }
                    else
                    {
                        // Entries from the fourth on are shifted down by three and shown with a
                        // one-based rank: i = 3 goes to rankOnClick[0] as rank 4.
                        TagMgr.RankingNationCtl.rankOnClick[i - 3].SetText(game.GetScoreList()[i].GetUserName(), game.GetScoreList()[i].GetValue(), i + 1);
                    }
                }
                appErrorCode = Constant.STATUS_SUCCESS;
            }
        }
        public void OnException(System.Exception e)
        {
            result = e.ToString();
            // This cast needs the exception to be an App42Exception, and result is already filled
            // before the cast runs.
            App42Exception ex = (App42Exception)e;
            httpErrorCode = ex.GetHttpErrorCode();
            appErrorCode = ex.GetAppErrorCode();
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
