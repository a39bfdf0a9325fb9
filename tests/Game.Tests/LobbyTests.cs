// Jobs 1, 2 and 13-28: the boot and the lobby, each run from the handler its button calls (or the
// message NGUI sends), plus the rules they rest on: prices, short-of-funds branches, quest level-up,
// daily reset, research limits.
using System;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// Both shortcuts read the statics on every access and cache nothing, so anything read after
    /// Restart comes from what the new boot left there.
    /// </summary>
    static Constant C { get { return Constant.Instance; } }
    static MainUIMgr Ui { get { return TagMgr.MainUIMgr; } }

    /// <summary>
    /// Boots to the lobby, then runs two more frames so the menu's start-up code has run before a
    /// test presses anything.
    /// </summary>
    static void Lobby()
    {
        TestWorld.BootToLobby();
        Host.Step(2);
    }

    /// <summary>
    /// The persistence tests call this between changing state and asserting on it, so each value
    /// they check afterwards has to come back through a fresh boot; Scenes.Boot must report success
    /// first.
    /// </summary>
    static void Restart()
    {
        TestWorld.Restart();
        Assert.True(Scenes.Boot());
        Host.Step(2);
    }

    /// <summary>
    /// The 300-step cap turns a handler that never finishes into a failed assert instead of a hung
    /// test.
    /// </summary>
    static bool Until(Func<bool> done) { return Host.StepUntil(done, 300); }
    /// <summary>
    /// Counts the open popups with that index, so a test can check that a popup appeared exactly
    /// once; the count keeps rising while earlier ones stay open, which is why the fighter test
    /// expects Shown(5) to be 1 and then 2.
    /// </summary>
    static int Shown(int popup) { return Host.FindAll<Popup>().Count(p => p.idx == popup); }

    /// <summary>
    /// Opens the lab on every call, so the rows are redrawn for the fighter selected at that
    /// moment; row is the position among the grid's LabOnClick children.
    /// </summary>
    static LabOnClick LabRow(int grid, int row)
    {
        Ui.Main_GoLab();
        Host.Step(2);
        return TagMgr.lab.grids[grid].GetComponentsInChildren<LabOnClick>()[row];
    }

    // The popup's processing view closes when the cloud save answers and the lab is redrawn.
    static void Process(Action start)
    {
        start();
        // The processing view has to be up before any frame runs; if it opened later, the wait
        // below would pass at once and prove nothing.
        Assert.True(TagMgr.lab.labPopup.processing.activeSelf);
        Assert.True(Until(() => !TagMgr.lab.labPopup.processing.activeInHierarchy));
    }

    static void Research(LabOnClick row)
    {
        // Row.Research opens the popup for that row and StartResearch confirms it, both inside
        // Process so the processing check sees the popup they opened.
        Process(() => { row.Research(); TagMgr.lab.labPopup.StartResearch(); });
    }

    /// <summary>
    /// How many times fighter 0's HP entry has been researched.
    /// </summary>
    static int HpResearch() { return TableMgr.GetResearchInstituteCount(0, TableMgr.eRESEARCH_TYPE.HP); }

    [Fact] // job 1
    public void Boot_LogsInCreatesTheUserAndShowsTheLocalizedMenu()
    {
        // A fresh world has no user yet, so the boot has to create one (CreateDB is checked
        // below).
        TestWorld.Fresh();
        SceneManager.LoadScene(LoadingMgr.SCENE_LOGO);
        Host.Step();
        Phone.Answer();
        LogoUIMgr logo = Host.Find<LogoUIMgr>();
        // The logo scene hands over to the loading scene, and by then its type has reached CNT.
        Assert.True(Until(() => Application.loadedLevelName == "LoadingUIScene"));
        Assert.Equal(LogoUIMgr.LOGO_TYPE.CNT, logo.type);
        Assert.Equal(1, C.CreateDB);
        Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_MENU && Ui != null));
        Host.Step(2);
        Main main = Host.Find<Main>();
        // Label 163 is checked through Text_UIGetText and label 37 through the English column
        // directly, so the boot is expected to leave the language on English.
        Assert.Equal(TableMgr.Text_UIGetText(163), main.questLable.text);
        Assert.Equal(TableMgr.text_ui[37].English, main.rankingLable.text);
        // Any exception logged anywhere in the boot fails this test.
        Assert.Empty(Host.Exceptions);
    }

    [Fact] // job 2
    public void Progress_SurvivesARestart()
    {
        Lobby();
        // With 400 gold, store slot 0 (fighter 1, price 300 as the store test shows) leaves 100,
        // the value expected after the restart.
        C.userGold = 400;
        StoreCtl.selectidx = 0;
        Ui.AirplaneBuy();
        Research(LabRow(0, 0));
        Host.Step(5);
        Restart();
        Assert.Equal(100, C.userGold);
        // userAirplaneIdx holds one character per fighter, and 'O' marks an owned one; store slot
        // n buys fighter n + 1.
        Assert.Equal('O', C.userAirplaneIdx[1]);
        Assert.Equal(1, HpResearch());
        // Quest counter 7 is expected to hold 300, the same amount as the gold spent on the
        // fighter.
        Assert.Equal(300, C.questNow[7]);
    }

    [Fact] // job 13
    public void FighterSelect_TurnsAndIsKept()
    {
        Lobby();
        Ui.Main_Right();
        // Right moves the selection from 0 to 1.
        Assert.Equal(1, MainPivot.selectIdx);
        Ui.Main_Left();
        Ui.Main_Left();
        // Going 1, then 0, then one more step left wraps to the last fighter instead of going
        // negative.
        Assert.Equal(TableMgr.fighter.Count - 1, MainPivot.selectIdx);
        Restart();
        Assert.Equal(TableMgr.fighter.Count - 1, MainPivot.selectIdx);
    }

    [Fact] // job 14: gold for M
    public void Store_BuysMWithGold_OrSaysGoldIsShort()
    {
        Lobby();
        // Slot 0 of the coin store costs 50 gold, so 100 leaves 50, and the asserts expect M to
        // reach 600.
        C.userGold = 100;
        Ui.Main_GoCoin();
        StoreCtl.selectidx = 0;
        Ui.GetMMoney();
        Assert.True(Until(() => Shown(20) == 1));
        Assert.Equal(50, C.userGold);
        Assert.Equal(600, C.userM);
        // The wait popup opened for the purchase must be cleared by the time the success popup
        // shows.
        Assert.Empty(Ui.waitPopup);
        StoreCtl.selectidx = 1;
        // Slot 1 costs more than the 50 gold left, so popup 6 shows and the gold stays at 50.
        Ui.GetMMoney();
        Assert.Equal(1, Shown(6));
        Assert.Equal(50, C.userGold);
    }

    [Fact] // job 14: fighters
    public void Store_BuysFighters_WithGoldOrM()
    {
        Lobby();
        Ui.Main_GoStore();
        // One gold short of the 300 price shows popup 3 and buys nothing.
        C.userGold = 299;
        StoreCtl.selectidx = 0;
        Ui.AirplaneBuy();
        Assert.Equal(1, Shown(3));
        // Exactly 300 is enough: the price check lets the balance reach 0.
        C.userGold = 300;
        Ui.AirplaneBuy();
        Assert.True(Until(() => Shown(5) == 1));
        Assert.Equal(0, C.userGold);
        Assert.Equal('O', C.userAirplaneIdx[1]);
        // Store slot 1 is priced in M: 199 of the 200 shows popup 4, and 200 buys fighter 2.
        C.userM = 199;
        StoreCtl.selectidx = 1;
        Ui.AirplaneBuy();
        Assert.Equal(1, Shown(4));
        C.userM = 200;
        Ui.AirplaneBuy();
        // The first success popup is still open, so two are counted now.
        Assert.True(Until(() => Shown(5) == 2));
        Assert.Equal(0, C.userM);
        Assert.Equal('O', C.userAirplaneIdx[2]);
    }

    [Fact] // job 15
    public void Package_OfferedOnANewDay_PagesAndGrants()
    {
        Lobby();
        Package p = Package.Instance;
        // A lobby reached on a new day shows the package offer with package 12 on its first page.
        Assert.True(p._Visible.activeSelf);
        Assert.Equal(12, p._PackageList[p._NowPage]);
        Assert.Equal(TableMgr.Text_UIGetText(198), p._Label[0].text);
        p.SetPage(0);
        // Prev from page 0 wraps to the last page, and Next from there wraps back to 0.
        p.Click_Prev();
        Assert.Equal(p._PackageList.Count - 1, p._NowPage);
        p.Click_Next();
        Assert.Equal(0, p._NowPage);
        // Buying only opens popup 17; fighter 3 stays unowned ('X') until the purchase is
        // verified.
        p.Click_Buy();
        Assert.True(Until(() => Shown(17) == 1));
        Assert.Equal('X', C.userAirplaneIdx[3]);
        // What the billing listener calls once a purchase is verified.
        StoreCtl.selectidx = 6;
        // A wait popup is opened first, as the real flow has one up before GetPackage runs;
        // package 0 then grants fighter 3 and 500 gold and shows popup 20.
        Ui.CreateWaitPopup();
        p.GetPackage();
        Assert.Equal('O', C.userAirplaneIdx[3]);
        Assert.Equal(500, C.userGold);
        Assert.Equal(1, Shown(20));
    }

    [Fact] // job 15: each fighter package grants the fighter whose ownership takes it off the list
    public void Package_LeavesTheListOnceItsFighterIsGranted()
    {
        Lobby();
        Package p = Package.Instance;
        // The fighter packages tested.
        foreach (int n in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 12, 13 })
        {
            // Packages 0 to 3 are only listed for camp 1 and the rest for camp 2, so the group is
            // switched before each SetList.
            C.userGroup = n < 4 ? 1 : 2;
            p.SetList();
            Assert.Contains(n, p._PackageList);
            StoreCtl.selectidx = n + 6;
            Ui.CreateWaitPopup();
            p.GetPackage();
            // The list has to be rebuilt to see the effect: once the granted fighter is owned, its
            // package drops out.
            p.SetList();
            Assert.DoesNotContain(n, p._PackageList);
        }
        // Once all of them are granted, fighter 11 is owned.
        Assert.Equal('O', C.userAirplaneIdx[11]);
    }

    [Fact] // job 16
    public void Options_AreKeptAfterARestart()
    {
        Lobby();
        Ui.Main_GoOption();
        Option o = Host.Find<Option>();
        // Each option is toggled once from its default; after the restart the asserts expect
        // Spanish, vibration 0, BGM 0, graphics 2 and pad type 1 (one step right, then submit).
        o.Language();
        o.Vivration();
        o.BGM();
        o.GraphicsSetUpLow();
        o.VirtualPAD();
        VirtualPADSetting.Instance.Click_Right();
        VirtualPADSetting.Instance.Click_Submit();
        Ui.Option_GoMain();
        Restart();
        Assert.Equal(TableMgr.Language.Spanish, TableMgr.language);
        Assert.Equal(0, TableMgr.vibration);
        Assert.Equal(0, TableMgr.bgm);
        Assert.Equal(2, TableMgr.graphicsSetUp);
        Assert.Equal(1, TableMgr.virtualPAD);
        // The quest label has to come back in Spanish, so the menu text is redrawn from the
        // restored language.
        Assert.Equal(TableMgr.text_ui[163].Spanish, Host.Find<Main>().questLable.text);
    }

    [Fact] // jobs 17 and 28
    public void CampAndNickname_AreChosen_AndTheCampPicksTheTutorial()
    {
        Lobby();
        // A user with no camp sees the camp choice on the first lobby.
        Assert.True(Ui.campChoice.activeSelf);
        Assert.True(TagMgr.CampChoice.choice.activeSelf);
        // camp[1] below is camp 2, since the array starts at 0.
        TagMgr.CampChoice.Click_Camp2();
        Assert.Equal(2, C.userGroup);
        Assert.False(Ui.campChoice.activeSelf);
        // Reopening the camp view shows the chosen camp, not the choice again.
        Ui.Main_GoCampChoice();
        Assert.False(TagMgr.CampChoice.choice.activeSelf);
        Assert.True(TagMgr.CampChoice.camp[1].activeSelf);

        Ui.Main_GoProfile();
        TagMgr.Profile.Click_NickName();
        TagMgr.Profile.input.value = "Ace";
        TagMgr.Profile.Click_NickNameOK();
        Host.Step(2);
        Assert.Equal("Ace", TagMgr.Profile.nickName.text);
        TableMgr.choice_camp_pop = 1; // set when the first episode is cleared
        // SaveForPrefs writes the flag to prefs so the restart reads it back.
        TableMgr.SaveForPrefs();
        Restart();
        Assert.Equal(2, C.userGroup);
        Assert.Equal("Ace", C.userNick);
        Assert.True(Ui.choice_camp_pop.activeSelf);
        Ui.Choice_Camp_Pop_OK();
        Assert.False(Ui.choice_camp_pop.activeSelf);
        // OK turns the stored flag from 1 into 2.
        Assert.Equal(2, PlayerPrefs.GetInt("choice_camp_pop"));

        // Camp 2 starts the A tutorial scene; camp 1 starts the C one (see the last test).
        Ui.Statr_GameScene_Tutorial();
        Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_A_TUTORIAL));
    }

    [Fact] // job 18
    public void Ranking_ShowsTheBoards_AndKeepsThemForTheDay()
    {
        Lobby();
        // Two ranking documents are written straight to App42 storage with the app's keys: a
        // global board with two players and a nation board with four.
        StorageService s = new ServiceAPI(C.apiKey, C.secretKey).BuildStorageService();
        s.InsertJSONDocument(C.dbName, C.RANK_COLLECTION, "{\"ww1-global-all\":\"ww1-global-all\",\"CNT\":\"2\",\"nick0\":\"Ace\",\"Lan0\":\"KR\",\"score0\":\"9000\",\"nick1\":\"Bob\",\"Lan1\":\"US\",\"score1\":\"800\"}", new StorageResponseInsert());
        s.InsertJSONDocument(C.dbName, C.RANK_COLLECTION, "{\"ww1-nation-rank\":\"ww1-nation-rank\",\"CNT\":\"4\",\"Lan0\":\"KR\",\"score0\":\"9\",\"Lan1\":\"US\",\"score1\":\"8\",\"Lan2\":\"DE\",\"score2\":\"7\",\"Lan3\":\"FR\",\"score3\":\"6\"}", new StorageResponseInsert());
        // The player's own score, read back as the "my score" line.
        App42Server.SaveUserScore(C.rankName, C.userName, 1234);
        Host.Step();

        Ui.Main_GoRank();
        // The loading view stays up until the board has answered.
        Assert.True(Until(() => !Ui.allRankLoading.activeSelf));
        Assert.Equal("Ace", TagMgr.RankingCtl.rankOnClick[0].nickName.text);
        // Scores are shown with a thousands separator, so 9000 becomes "9,000".
        Assert.Equal("9,000", TagMgr.RankingCtl.rankOnClick[0].score.text);
        Assert.Equal("1", TagMgr.RankingCtl.myRank.text);
        Assert.Equal("1,234", TagMgr.RankingCtl.myScore.text);
        Ui.Rank_GoNationRank();
        Assert.True(Until(() => !Ui.nationRankLoading.activeSelf));
        // The first nation, KR, goes in the named top slots, and the row list starts with the
        // fourth, FR, ranked 4.
        Assert.Equal("KR", TagMgr.RankingNationCtl.name[0].text);
        Assert.Equal("4", TagMgr.RankingNationCtl.rankOnClick[0].rank.text);
        Assert.Equal("FR", TagMgr.RankingNationCtl.rankOnClick[0].nationName.text);

        Restart();
        Ui.Main_GoRank();
        Assert.True(Until(() => !Ui.allRankLoading.activeSelf));
        // After a restart the same day, the board still shows the second player and the player's
        // own score.
        Assert.Equal("Bob", TagMgr.RankingCtl.rankOnClick[1].nickName.text);
        Assert.Equal("1,234", TagMgr.RankingCtl.myScore.text);
    }

    [Fact] // job 19
    public void Quest_PaysAndLevelsUp()
    {
        Lobby();
        // 150 gold meets quest 9's first target; after the reward that target becomes 200, which
        // 150 no longer meets, so the button hides.
        C.userGold = 150;
        Ui.Main_GoQuest();
        Host.Step(2);
        QuestItem hold = Quest.Instance._QuestItem[9];
        Assert.Equal(TableMgr.quest_Info.Count, Quest.Instance._QuestItem.Count);
        Assert.True(hold._ButtonReward.activeSelf);
        int m = C.userM;
        hold.Click_Reward();
        Host.Step(2);
        // The reward is 10 M, and the quest moves to level 1 and shows popup 28.
        Assert.Equal(m + 10, C.userM);
        Assert.Equal(1, C.questLV[9]);
        Assert.Equal(1, Shown(28));
        // The item is fetched again because the list is redrawn after the reward.
        hold = Quest.Instance._QuestItem[9];
        Assert.False(hold._ButtonReward.activeSelf);
        Assert.Equal(200f, TableMgr.GetQuestMax(9));

        // At the table's top level even 100000 gold shows no button, only text 185.
        C.questLV[9] = TableMgr.quest_Info[9].QuestLV;
        C.userGold = 100000;
        hold.SetItem(9);
        Assert.False(hold._ButtonReward.activeSelf);
        Assert.Equal(TableMgr.Text_UIGetText(185), hold._Label[2].text);
    }

    [Fact] // job 20
    public void DailyQuest_PaysOncePerDay_AndResetsNextDay()
    {
        Lobby();
        // Unlike the direct writes elsewhere, the 10 extra gold goes through UpdateUser, and daily
        // quest 2 is claimable afterwards.
        C.UpdateUser(C.userBP, C.userM, C.userGold + 10);
        Ui.Main_GoQuest();
        Quest.Instance.Click_DailyQuest();
        Host.Step(2);
        DailyQuestItem gain = Quest.Instance._DailyQuestItem[2];
        Assert.True(gain._ButtonReward.activeSelf);
        int m = C.userM;
        gain.Click_Reward();
        Host.Step(2);
        Assert.Equal(m + 10, C.userM);
        Assert.True(C.dailyQuestClear[2]);
        // Claiming also moves daily counter 4 up to 1.
        Assert.Equal(1, C.dailyQuestNow[4]);
        Assert.False(Quest.Instance._DailyQuestItem[2]._ButtonReward.activeSelf);

        Restart();
        // A restart on the same day keeps the claim.
        Assert.True(C.dailyQuestClear[2]);
        // Both day and month are set back to yesterday's, so the check sees a new day even across
        // a month boundary; the next boot then clears the claim and zeroes the counters.
        PlayerPrefs.SetInt("dailyQuestDay", DateTime.Now.AddDays(-1).Day);
        PlayerPrefs.SetInt("dailyQuestMonth", DateTime.Now.AddDays(-1).Month);
        PlayerPrefs.Save();
        Restart();
        Assert.False(C.dailyQuestClear[2]);
        Assert.Equal(0, C.dailyQuestNow[2]);
    }

    [Fact] // job 21
    public void Item_PressShowsItsNameAndDescription()
    {
        Lobby();
        Item item = Host.FindAll<Item>().First(i => i.itemIdx == 1);
        // NGUI sends OnPress with true on press and false on release: press fills and shows the
        // item popup, release hides it.
        item.gameObject.SendMessage("OnPress", true);
        Assert.Equal(TableMgr.Item_Info_Name(1), TagMgr.Item_Popup.itemName.text);
        Assert.Equal(TableMgr.Item_Info_Desc(1), TagMgr.Item_Popup.itemDesc.text);
        Assert.True(TagMgr.Item_Popup.GetComponent<UIPanel>().enabled);
        item.gameObject.SendMessage("OnPress", false);
        Assert.False(TagMgr.Item_Popup.GetComponent<UIPanel>().enabled);
    }

    [Fact] // job 22
    public void Popups_ExitAndShareButtons()
    {
        Lobby();
        // The package offer and the camp choice are closed first so that Escape reaches the exit
        // popup.
        Package.Instance.Click_Submit();
        Ui.CampChoice_SetActive(false);
        // Escape opens exit popup 19 and puts WaitPopup into Exit; NO closes it without quitting.
        Host.KeyUp(KeyCode.Escape);
        Host.Step();
        Popup exit = Host.FindAll<Popup>().Single(p => p.idx == 19);
        Assert.Equal(WaitPopup.STATE.Exit, WaitPopup.state);
        exit.PopupSelectNO();
        Host.Step();
        Assert.Equal(0, Shown(19));
        Assert.False(Host.QuitRequested);

        Ui.GoShare();
        // OK on share popup 24 starts an Android activity and sets the state back to None.
        Host.FindAll<Popup>().Single(p => p.idx == 24).PopupOK();
        Assert.Contains("currentActivity.startActivity", AndroidJavaObject.Calls);
        Assert.Equal(WaitPopup.STATE.None, WaitPopup.state);
        Assert.Empty(Host.Exceptions);

        // OK on an exit popup is the only step here that quits.
        Ui.CreatePopup(19).GetComponent<Popup>().PopupOK();
        Assert.True(Host.QuitRequested);
    }

    [Fact] // job 23
    public void Research_SpendsM_ShowsTheNewValue_AndIsSaved()
    {
        Lobby();
        LabOnClick row = LabRow(0, 0);
        // The row shows its price, 10 M: 500 becomes 490, HP shows +10 and the next level is
        // priced 15.
        Assert.Equal("10", row.labelType1.text);
        Research(row);
        Assert.Equal(1, HpResearch());
        Assert.Equal(490, C.userM);
        Assert.Contains("(+10)", TagMgr.lab.statistic.hp.text);
        Assert.Equal("15", row.labelType1.text);
        // The quest is found by name, so a reordered quest table does not break the check.
        Assert.Equal(1, C.questNow[TableMgr.quest_Info.FindIndex(q => q.QuestName == "Research")]);
        Restart();
        Assert.Equal(1, HpResearch());
    }

    [Fact] // job 23: the limits
    public void Research_StopsAtFifteenAndAtTheFightersCap()
    {
        Lobby();
        C.userM = 100000;
        LabOnClick row = LabRow(0, 0);
        // Fifteen researches reach the limit: the row then reads MAX and its button is disabled.
        for (int i = 0; i < 15; i++)
            Research(row);
        Assert.Equal(15, HpResearch());
        Assert.Equal("MAX", row.labelButton.text);
        Assert.False(row.button.isEnabled);

        // With the fighter's cap set to its current count, any further research in another row
        // shows popup 27.
        C.SetMaxResearchCnt(0, (byte)C.GetResearchCnt(0));
        LabRow(0, 1).Research();
        Assert.Equal(1, Shown(27));
    }

    [Fact] // job 23: the rows follow the chosen fighter's grade; a failed cloud save ends the step once
    public void Research_RowsFollowTheFighter_AndACloudErrorEndsOnce()
    {
        Lobby();
        LabRow(0, 0);
        Ui.Main_Right(); // fighter 1 is of grade 2, whose entries have a second price
        LabOnClick row = TagMgr.lab.grids[0].GetComponentsInChildren<LabOnClick>()[0];
        Assert.True(row.iconType2.gameObject.activeSelf);
        Assert.True(row.labelType2.gameObject.activeSelf);

        Ui.Main_Left();
        // A third entry is added to tab 0's grade-2 list, so fighter 1's grid shows 3 rows while
        // fighter 0's keeps 2; both counts are read after a redraw.
        TableMgr.researchTabGradeLink[0][2].Add(16);
        Ui.Main_Right();
        Host.Step();
        Assert.Equal(3, TagMgr.lab.grids[0].GetComponentsInChildren<LabOnClick>().Length);
        Ui.Main_Left();
        Host.Step();
        Assert.Equal(2, TagMgr.lab.grids[0].GetComponentsInChildren<LabOnClick>().Length);

        C.userName = null; // a user without an id: the cloud save answers an error
        row = LabRow(0, 0);
        // The failed save still closes the processing view, and opening the popup again shows its
        // buttons rather than a stuck view.
        Research(row);
        row.Research();
        Host.Step(2);
        Assert.True(TagMgr.lab.labPopup.buttons.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact] // job 24
    public void Lab_UnlocksTheCannon_OrSaysMIsShort()
    {
        Lobby();
        Ui.Main_GoLab();
        Host.Step(2);
        Assert.False(TagMgr.lab.autoCannonInfo.activeSelf);
        C.userM = 99;
        // Unlocking the cannon costs 100 M: 99 shows popup 4, and 100 opens confirm popup 25,
        // whose OK spends it all and shows popup 26.
        TagMgr.lab.ClickUnlock();
        Assert.Equal(1, Shown(4));
        C.userM = 100;
        TagMgr.lab.ClickUnlock();
        Popup unlock = Host.FindAll<Popup>().Single(p => p.idx == 25);
        Process(unlock.PopupOK);
        Assert.Equal(0, C.userM);
        Assert.True(C.IsUnlocked(0));
        Assert.True(TagMgr.lab.autoCannonInfo.activeSelf);
        Assert.Equal(1, Shown(26));
    }

    [Fact] // job 25
    public void Lab_ResetsAndRepairs()
    {
        Lobby();
        C.userGold = 1000;
        LabOnClick row = LabRow(0, 0);
        Research(row);
        C.userGold = 10;
        // With 10 gold the reset's gold button is disabled, and with 1000 the repair's is enabled.
        TagMgr.lab.ShowInitialization();
        Assert.False(TagMgr.lab.choicePopup.btnGoldItem.isEnabled);
        C.userGold = 1000;
        TagMgr.lab.ShowRepair();
        Assert.True(TagMgr.lab.choicePopup.btnGoldItem.isEnabled);
        TagMgr.lab.ShowInitialization();
        TagMgr.lab.choicePopup.ClickGoldItem();
        Process(TagMgr.lab.labPopup.StartProcess);
        // The reset clears the research and costs 20 gold (1000 to 980), and the asserts expect
        // the cap to stay at the fighter's MaxResearch.
        Assert.Equal(0, HpResearch());
        Assert.Equal(980, C.userGold);
        Assert.Equal(TableMgr.fighter[0].MaxResearch, C.GetMaxResearchCnt(0));
        Assert.Equal(1, C.questNow[TableMgr.quest_Info.FindIndex(q => q.QuestName == "ResetResearch")]);

        // A drop larger than the cap leaves it at zero (probability 0: the gold reset always drops).
        TableMgr.initialization_info[1].stepVals[0] = 0;
        // Starting from a cap of 0, a drop has to stop at 0 rather than wrap the byte.
        C.SetMaxResearchCnt(0, 0);
        TagMgr.lab.ShowInitialization();
        TagMgr.lab.choicePopup.ClickGoldItem();
        Process(TagMgr.lab.labPopup.StartProcess);
        Assert.Equal(0, C.GetMaxResearchCnt(0));

        // A repair from MaxResearch - 5 costs another 20 gold (980 to 960) and is expected to
        // raise the cap by 1 to 3.
        C.SetMaxResearchCnt(0, (byte)(TableMgr.fighter[0].MaxResearch - 5));
        TagMgr.lab.ShowRepair();
        Process(TagMgr.lab.choicePopup.ClickGoldItem);
        Assert.Equal("Icon_Repair_Gold", TagMgr.lab.labPopup.icon.spriteName);
        Assert.Equal(960, C.userGold);
        Assert.InRange(C.GetMaxResearchCnt(0), TableMgr.fighter[0].MaxResearch - 4, TableMgr.fighter[0].MaxResearch - 2);
    }

    [Fact] // job 26
    public void Episode_Difficulty_AndMissionStartIntoTheGame()
    {
        Lobby();
        Ui.Main_GoMissionEp();
        Host.Step(2);
        EpisodeCtl ctl = Host.Find<EpisodeCtl>();
        // Episode 1 is still locked, so clicking it leaves the menu on Main.
        UICamera.Click(ctl.episodes[1]);
        Assert.Equal(MainUIMgr.STATE.Main, MainUIMgr.state);
        UICamera.Click(ctl.episodes[0]);
        Assert.Equal(MainUIMgr.STATE.MissionInfo, MainUIMgr.state);
        // Episode 0 opens with slot missions 0, 3 and 6, and -1 marks the unused fourth slot.
        Assert.Equal(new[] { 0, 3, 6, -1 }, EpisodeCtl.missionIdx.Take(4));
        // Difficulty 1 adds 1 to the slot's mission, so slot 0 becomes mission 1 and its title is
        // shown.
        Host.FindAll<DifficultyBtn>().Single(d => d.modeIdx == 1).Select();
        Assert.Equal(1, EpisodeCtl.CurrentMissionIdx());
        Assert.Equal(TableMgr.MissionText_MissTitle(TableMgr.mission[1].Mission_Text), TagMgr.MissionInfoCtl.missionTitle.text);
        Ui.MissionInfo_StartMission();
        Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_GAME));
        Assert.Equal(0, TableMgr.LastSelMission);
    }

    [Fact] // job 26: a slot opens once the one before it is cleared
    public void MissionInfo_ShowsTheFirstMission_AndPicksOnlyAnOpenSlot()
    {
        Lobby();
        Ui.Main_GoMissionEp();
        Host.Step(2);
        UICamera.Click(Host.Find<EpisodeCtl>().episodes[0]);
        Assert.Equal(TableMgr.MissionText_MissTitle(TableMgr.mission[0].Mission_Text), TagMgr.MissionInfoCtl.missionTitle.text);
        // Slot 1 stays closed until slot 0 is cleared, so the selection stays on mission 0; once
        // the result is saved, slot 1 opens mission 3.
        TagMgr.MissionInfoCtl.SelectMission(1);
        Assert.Equal(0, EpisodeCtl.CurrentMissionIdx());
        TableMgr.SaveCheckResult(true);
        TagMgr.MissionInfoCtl.SelectMission(1);
        Assert.Equal(3, EpisodeCtl.CurrentMissionIdx());
        Assert.Equal(TableMgr.MissionText_MissTitle(TableMgr.mission[3].Mission_Text), TagMgr.MissionInfoCtl.missionTitle.text);
    }

    [Fact] // job 27
    public void CustomMission_ChargesItsFeeAndStarts()
    {
        Lobby();
        Ui.Main_GoMissionEp();
        Ui.MissionEp_GoCustomMission();
        Host.Step(2);
        CustomOnClick first = TagMgr.CustomCtl.objs[0].GetComponent<CustomOnClick>();
        Assert.Equal(36, first.missionIdx);
        // The fee is 50 M, and 50 is not enough (popup 1); 51 pays it and leaves 1.
        C.userM = 50;
        first.MissionStart();
        Assert.Equal(1, Shown(1));
        C.userM = 51;
        first.MissionStart();
        Assert.Equal(1, C.userM);
        Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_GAME));
        Assert.True(CustomOnClick.isCustomMission);
    }

    [Fact] // job 27: the list follows the fighter's group
    public void CustomMission_ListFollowsTheFightersGroup()
    {
        Lobby();
        // Mission 40 is moved into episode 1 so that group 2's list gains a third entry.
        TableMgr.mission[40].EpisodeNo = 1;
        Ui.Main_GoMissionEp();
        Ui.MissionEp_GoCustomMission();
        Host.Step(2);
        Assert.Equal(2, TagMgr.CustomCtl.objs.Count);
        // Fighter 8 belongs to group 2, which lists missions 38 to 40.
        MainPivot.selectIdx = 8; // group 2: episode 1
        Ui.MissionEp_GoCustomMission();
        Assert.Equal(new[] { 38, 39, 40 }, TagMgr.CustomCtl.objs.Select(o => o.GetComponent<CustomOnClick>().missionIdx));
        MainPivot.selectIdx = 0;
        Ui.MissionEp_GoCustomMission();
        // Going back to fighter 0 keeps all three list objects but hides the third, so only two
        // show.
        Assert.Equal(new[] { true, true, false }, TagMgr.CustomCtl.objs.Select(o => o.activeSelf));
    }

    [Fact] // job 28: camp 1
    public void Tutorial_StartsTheFirstCampsScene()
    {
        Lobby();
        TagMgr.CampChoice.Click_Camp1();
        Ui.Statr_GameScene_Tutorial();
        // Camp 1 starts the C tutorial scene and sets the tutorial flag.
        Assert.True(MainUIMgr.isTutorial);
        Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_C_TUTORIAL));
    }
}
