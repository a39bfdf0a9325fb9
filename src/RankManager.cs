/*
 * Keeps three leaderboards (overall, nation and Contry). Each has its last JSON list, the player's
 * own entry, a time before which no new request is allowed, and a waiting flag. The constructor
 * restores lists, times and own entries from PlayerPrefs, and every Set method writes its value
 * back and saves at once. Requests are gated in order: a CanReq property must be true, a
 * SetWaiting call blocks further requests, and a SetReqTime call lifts the block and moves the
 * allowed time to TimeStemp.GetNextDay(). The Show methods copy the cached data into the ranking
 * UI controllers reached through TagMgr.
 */
using UnityEngine;

/*****************************************************
 * RankManager.cs 
 * Description: 排行榜管理員，管理資料取得跟管理
 *****************************************************/

public class RankManager : Singleton<RankManager>
{
    /// <summary>
    /// Created here so they exist before anything is loaded; UserName is only filled for
    /// NationMyRank.
    /// </summary>
    public RankData MyRank = new RankData();
    public RankData NationMyRank = new RankData();
    public RankData ContryMyRank = new RankData();

    // PlayerPrefs中存下個合法可更新Rank的時間，格式由 TimeStemp 的 GetNextDay() 取得.
    private int canReqTimeAllRank;
    private int canReqTimeNationRank;
    private int canReqTimeContryRank;

    // 是否等待所有伺服器request的結果.
    private bool isWaitingReqAllRank;
    private bool isWaitingReqNationRank;
    private bool isWaitingReqContryRank;

    // 資料
    public JSONObject AllRank;
    public JSONObject NationRank;
    public JSONObject ContryRank;

    // Constructor
    public RankManager()
    {
        // The request time and own entry are restored only when the list itself was saved; without
        // an AllRank key they keep their defaults.
        if (PlayerPrefs.HasKey("AllRank"))
        {
            AllRank = new JSONObject(PlayerPrefs.GetString("AllRank"));

            canReqTimeAllRank = PlayerPrefs.GetInt("canReqTimeAllRank");

            MyRank.Rank = PlayerPrefs.GetString("MyRank");
            MyRank.Value = PlayerPrefs.GetString("MyRankScore");
        }

        if (PlayerPrefs.HasKey("NationRank"))
        {
            NationRank = new JSONObject(PlayerPrefs.GetString("NationRank"));

            canReqTimeNationRank = PlayerPrefs.GetInt("canReqTimeNationRank");

            NationMyRank.Rank = PlayerPrefs.GetString("NationMyRank");
            NationMyRank.Value = PlayerPrefs.GetString("NationMyRankScore");
            NationMyRank.UserName = PlayerPrefs.GetString("NationMyRankUserName");
        }

        if (PlayerPrefs.HasKey("ContryRank"))
        {
            ContryRank = new JSONObject(PlayerPrefs.GetString("ContryRank"));

            canReqTimeContryRank = PlayerPrefs.GetInt("canReqTimeContryRank");

            ContryMyRank.Rank = PlayerPrefs.GetString("ContryMyRank");
            ContryMyRank.Value = PlayerPrefs.GetString("ContryMyRankScore");
        }

    }

    /**
     * GetSet Rank
     */

    public void SetAllRank(string data)
    {
        AllRank = new JSONObject(data);

        PlayerPrefs.SetString("AllRank", data);
        // Save writes to disk now instead of waiting for a normal quit.
        PlayerPrefs.Save();
    }

    public void SetNationRank(string data)
    {
        NationRank = new JSONObject(data);

        PlayerPrefs.SetString("NationRank", data);
        PlayerPrefs.Save();
    }

    public void SetContryRank(string data)
    {
        ContryRank = new JSONObject(data);

        PlayerPrefs.SetString("ContryRank", data);
        PlayerPrefs.Save();
    }

    public void SetMyRank(com.shephertz.app42.paas.sdk.csharp.game.Game.Score data)
    {
        MyRank.Rank = data.GetRank();
        // The n0 format adds group separators and drops decimals, so 1234567 becomes "1,234,567"
        // under an English culture; only this formatted string is stored and shown.
        MyRank.Value = data.GetValue().ToString("n0");

        PlayerPrefs.SetString("MyRank", MyRank.Rank);
        PlayerPrefs.SetString("MyRankScore", MyRank.Value);
        PlayerPrefs.Save();
    }

    public void SetNationMyRank(com.shephertz.app42.paas.sdk.csharp.game.Game.Score data)
    {
        NationMyRank.Rank = data.GetRank();
        NationMyRank.Value = data.GetValue().ToString("n0");
        // Only the nation board keeps the server's user name; the other own-entry displays use the
        // local nickname.
        NationMyRank.UserName = data.GetUserName();

        PlayerPrefs.SetString("NationMyRank", NationMyRank.Rank);
        PlayerPrefs.SetString("NationMyRankScore", NationMyRank.Value);
        PlayerPrefs.SetString("NationMyRankUserName", NationMyRank.UserName);

        PlayerPrefs.Save();
    }

    public void SetContryMyRank(com.shephertz.app42.paas.sdk.csharp.game.Game.Score data)
    {
        ContryMyRank.Rank = data.GetRank();
        ContryMyRank.Value = data.GetValue().ToString("n0");

        PlayerPrefs.SetString("ContryMyRank", ContryMyRank.Rank);
        PlayerPrefs.SetString("ContryMyRankScore", ContryMyRank.Value);
        PlayerPrefs.Save();
    }

    /*************************************************************************************/

    /**
     * 時間管理
     */
    public bool CanReqAllRank
    {
        get
        {
            // Both conditions must hold: no request is in flight, and the saved time has come. If
            // canReqTimeAllRank is 100 and the stamp is 99, the answer is false until the stamp
            // reaches 100.
            return ! isWaitingReqAllRank
                && canReqTimeAllRank <= TimeStemp.GetTimeStemp();
        }
    }

    public bool CanReqNationRank
    {
        get
        {
            return ! isWaitingReqNationRank
                && canReqTimeNationRank <= TimeStemp.GetTimeStemp();
        }
    }

    public bool CanReqContryRank
    {
        get
        {
            return ! isWaitingReqContryRank
                && canReqTimeContryRank <= TimeStemp.GetTimeStemp();
        }
    }

    /*************************************************************************************/

    /**
     * 更新狀態
     */
    public void SetWaitingAllRank()
    {
        isWaitingReqAllRank = true;
    }

    public void SetWaitingNationRank()
    {
        isWaitingReqNationRank = true;
    }

    public void SetWaitingContryRank()
    {
        isWaitingReqContryRank = true;
    }

    /*************************************************************************************/

    /**
     * 時間管理
     */
    public void SetReqTimeAllRank()
    {
        // Handling a reply ends the waiting block and defers the next request to
        // TimeStemp.GetNextDay().
        canReqTimeAllRank = TimeStemp.GetNextDay();
        isWaitingReqAllRank = false;

        PlayerPrefs.SetInt("canReqTimeAllRank", canReqTimeAllRank);
        PlayerPrefs.Save();
    }

    public void SetReqTimeNationRank()
    {
        canReqTimeNationRank = TimeStemp.GetNextDay();
        isWaitingReqNationRank = false;

        PlayerPrefs.SetInt("canReqTimeNationRank", canReqTimeNationRank);
        PlayerPrefs.Save();
    }

    public void SetReqTimeContryRank()
    {
        canReqTimeContryRank = TimeStemp.GetNextDay();
        isWaitingReqContryRank = false;

        PlayerPrefs.SetInt("canReqTimeContryRank", canReqTimeContryRank);
        PlayerPrefs.Save();
    }

    /*************************************************************************************/

    /**
     * Rank 顯示
     */
    public void ShowAllRank()
    {
        if (AllRank != null)
        {
            // Expects CNT plus nick0, Lan0 and score0 up to CNT minus 1, all as strings. int.Parse
            // and double.Parse throw FormatException on non-numeric text, and rankOnClick must
            // hold at least CNT rows.
            int cnt = int.Parse(AllRank.GetField("CNT").str);
            for (int index = 0; index < cnt; index++)
            {
                string nick = AllRank.GetField("nick" + index).str;
                string lan = AllRank.GetField("Lan" + index).str;
                double score = double.Parse(AllRank.GetField("score" + index).str);

                TagMgr.RankingCtl.rankOnClick[index].SetText(index + 1, score, nick, lan);
            }
        }
    }

    public void ShowNationRank()
    {
        if (NationRank != null)
        {
            int cnt = int.Parse(NationRank.GetField("CNT").str);
            for (int index = 0; index < cnt; index++)
            {
                string lan = NationRank.GetField("Lan" + index).str;
                double score = double.Parse(NationRank.GetField("score" + index).str);

                // The first three entries fill the podium slots at the same index, with the
                // language code used as both sprite name and label.
                if (index == 0)
                {
                    TagMgr.RankingNationCtl.nation[index].spriteName = lan;
                    TagMgr.RankingNationCtl.name[index].text = lan;
                    TagMgr.RankingNationCtl.score[index].text = score.ToString("n0");
                }
                else if (index == 1)
                {
                    TagMgr.RankingNationCtl.nation[index].spriteName = lan;
                    TagMgr.RankingNationCtl.name[index].text = lan;
                    TagMgr.RankingNationCtl.score[index].text = score.ToString("n0");
                }
                else if (index == 2)
                {
                    TagMgr.RankingNationCtl.nation[index].spriteName = lan;
                    TagMgr.RankingNationCtl.name[index].text = lan;
                    TagMgr.RankingNationCtl.score[index].text = score.ToString("n0");
                }
                else
                {
                    // From the fourth entry on, rows shift into the list: index 3 goes to
                    // rankOnClick[0] with displayed rank 4.
                    TagMgr.RankingNationCtl.rankOnClick[index-3].SetText(lan, score, index+1);
                }
            }
        }
    }

    public void ShowContryRank()
    {
        if (ContryRank != null)
        {
            int cnt = int.Parse(ContryRank.GetField("CNT").str);
            for (int index = 0; index < cnt; index++)
            {
                string nick = ContryRank.GetField("nick" + index).str;
                double score = double.Parse(ContryRank.GetField("score" + index).str);

                // Rows carry no language field, so every row shows the current user's language.
                TagMgr.RankingNationMyCtl.rankOnClick[index].SetText(index + 1, score, nick, AssemblyCSharp.Constant.Instance.userLan);
            }
        }
    }

    public void ShowMyRank()
    {
        if (MyRank != null)
        {
            TagMgr.RankingCtl.myRank.text = MyRank.Rank;
            TagMgr.RankingCtl.myScore.text = MyRank.Value;
            TagMgr.RankingCtl.myNickName.text = AssemblyCSharp.Constant.Instance.userNick;
        }
    }

    public void ShowNationMyRank()
    {
        if (NationMyRank != null)
        {
            // Each label is checked for null here, while ShowMyRank and ShowContryMyRank assign
            // directly.
            if (TagMgr.RankingNationCtl.myRank != null)
            {
                TagMgr.RankingNationCtl.myRank.text = NationMyRank.Rank;
            }
            if (TagMgr.RankingNationCtl.myScore != null)
            {
                TagMgr.RankingNationCtl.myScore.text = NationMyRank.Value;
            }
            if (TagMgr.RankingNationCtl.myNickName != null)
            {
                TagMgr.RankingNationCtl.myNickName.text = NationMyRank.UserName;
            }
        }
    }

    public void ShowContryMyRank()
    {
        if (ContryMyRank != null)
        {
            TagMgr.RankingNationMyCtl.myRank.text = ContryMyRank.Rank;
            TagMgr.RankingNationMyCtl.myScore.text = ContryMyRank.Value;
            TagMgr.RankingNationMyCtl.myNickName.text = AssemblyCSharp.Constant.Instance.userNick;
        }
    }

    /// <summary>
    /// Holds display strings; Value is already formatted with n0.
    /// </summary>
    public class RankData
    {
        public string Rank;
        public string Value;
        public string UserName;
    }
}
