// Jobs 29-39: a mission from MissionInfo_StartMission to the lobby again, each step started where
// the player or the engine starts it (a handler, an NGUI message, a collision), plus the rules the
// end of a mission rests on: kill, move, score and protect checks and the time limit.
// Missions used (Assets/Tables/epMission_Info.csv): 0 kill two NPC 0, 3 move three points,
// 6 score 100, 9 protect NPC 1 for 30 s, 12 kill two NPC 0 in 60 s (fail penalty 1 BP), 180 the
// camp 1 tutorial. NPCs 0 and 4 are armed.
using System.Linq;
using AssemblyCSharp;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MissionTests
{
    static Constant C { get { return Constant.Instance; } }
    static GameUIMgr Ui { get { return TagMgr.GameUIMgr; } }
    static NPCMgr Npc { get { return TagMgr.NPCMgr; } }

    // From the lobby (camp 1, episode 0), the mission in slot 0 is started and loaded.
    static void Load(int mission = 0)
    {
        TestWorld.BootToLobby();
        Host.Step(2);
        TagMgr.CampChoice.Click_Camp1();
        TagMgr.MainUIMgr.Main_GoMissionEp();
        Host.Step(2);
        UICamera.Click(Host.Find<EpisodeCtl>().episodes[0]);
        // Slot 0's mission is overwritten so the start handler launches the mission the test asked
        // for.
        EpisodeCtl.missionIdx[0] = mission;
        TagMgr.MainUIMgr.MissionInfo_StartMission();
        // Waits for the game scene to finish loading before any test touches it.
        Assert.True(Host.StepUntil(() => TagMgr.GameMgr != null && TagMgr.GameMgr.bLoadingComplete));
        Host.Step(2);
    }

    static void Play(int mission = 0)
    {
        Load(mission);
        // The touch starts the countdown; play begins when the pause lifts, within 100 steps.
        Host.Find<TouchScreen>().TouchScreen_CountStart();
        Assert.True(Host.StepUntil(() => !TagMgr.GameMgr.isPause, 100));
    }

    static NPCCtl[] Npcs(int tableIndex) { return Host.FindAll<NPCCtl>().Where(n => n.tableIndex == tableIndex).ToArray(); }
    /// <summary>
    /// Each call makes a new table-0 bullet and hits with it once.
    /// </summary>
    static void Hit(Component c) { c.SendMessage("OnTriggerEnter", TagMgr.BulletMgr.Create(0).GetComponent<Collider>()); }
    /// <summary>
    /// Hits until hp reaches 0 or below, so the number of hits follows the NPC's HP and the
    /// bullet's damage.
    /// </summary>
    static void Kill(NPCCtl n) { while (n.hp > 0) Hit(n); }
    static void Pick(DropItemCtl item) { item.SendMessage("OnTriggerEnter", TagMgr.AirplaneCtl.GetComponent<Collider>()); }
    static DropItemCtl[] Items(int tableIndex) { return Host.FindAll<DropItemCtl>().Where(d => d.tableIndex == tableIndex).ToArray(); }
    /// <summary>
    /// Reads the private drop index; these tests treat 0 as marking the NPC that carries a drop.
    /// </summary>
    static int DropBox(NPCCtl n) { return (int)typeof(NPCCtl).GetField("dropBoxIdx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(n); }
    /// <summary>
    /// Bullets are found through their sphere colliders and the bullet tag.
    /// </summary>
    static GameObject[] Bullets() { return Host.FindAll<SphereCollider>().Select(c => c.gameObject).Where(g => g.tag == TagMgr.TAG_BULLET).ToArray(); }

    static System.Collections.Generic.List<int> Picked(ChooseReward reward)
    {
        // The private list of box indexes picked so far; its last entry is the latest pick.
        return (System.Collections.Generic.List<int>)typeof(ChooseReward).GetField("selectedIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(reward);
    }

    // The reward boxes are skipped with OK, then the landing runs back to the lobby.
    static void Land()
    {
        Host.Step(2);
        // The reward panel only shows after some endings, so OK is pressed only when it is up.
        if (Ui.chooseReward.activeSelf)
            Host.Find<ChooseReward>().OnClickOK();
        Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_MENU && TagMgr.MainUIMgr != null));
    }

    [Fact] // job 29
    public void Loading_BuildsTheMissionAndWaitsForTheTouch()
    {
        Load();
        Assert.NotNull(TagMgr.TerrainCtl);
        // Mission 0 builds two NPC 0 planes, three table-0 items and fighter 0, with the camera
        // next to it.
        Assert.Equal(2, Npcs(0).Length);
        Assert.Equal(3, Items(0).Length);
        Assert.Equal(0, TagMgr.AirplaneCtl.tableIndex);
        Assert.True(Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.CameraCtl.transform.position) < 10);
        Assert.True(Npc.Kill_OnOff);
        Assert.Equal(2, Npc.npc0.Count);
        Assert.Single(Npc.npc2);
        // Each item's map mark sits under the map.
        Assert.All(Items(0), i => Assert.Same(TagMgr.Map.transform, i.mark.transform.parent));
        Assert.True(Ui.touchScreen.activeSelf);
        // Loading ends paused, with time scale 0, until the touch.
        Assert.True(TagMgr.GameMgr.isPause);
        Assert.Equal(0f, Time.timeScale);
        Assert.Empty(Host.Exceptions);
    }

    [Fact] // job 29: the mission's drop items
    public void DropItems_GoToAnyCandidate_UntilTheItemsOrTheCandidatesRunOut()
    {
        Load();
        NPCCtl[] planes = Npcs(0);
        var got = new System.Collections.Generic.HashSet<NPCCtl>();
        for (int run = 0; run < 30; run++)
        {
            // Two drops for two planes go to both; one drop goes to exactly one of them, and over
            // 30 runs each plane gets it at least once.
            Npc.DropItem_Count[0] = 2;
            foreach (NPCCtl n in planes)
                n.SetItemDropRate(-1);
            Npc.SetDropItem();
            Assert.All(planes, n => Assert.Equal(0, DropBox(n)));

            Npc.DropItem_Count[0] = 1;
            foreach (NPCCtl n in planes)
                n.SetItemDropRate(-1);
            Npc.SetDropItem();
            got.Add(planes.Single(n => DropBox(n) == 0));
        }
        Assert.Equal(2, got.Count);
    }

    [Fact] // job 30
    public void Touch_CountsDownAndStartsPlay()
    {
        Load();
        Host.Find<TouchScreen>().TouchScreen_CountStart();
        // After 10 frames the countdown is still running; after 40 play has started.
        Host.Step(10);
        Assert.True(TagMgr.GameMgr.isPause);
        Host.Step(30);
        Assert.False(TagMgr.GameMgr.isPause);
        Assert.True(Ui.inGame.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(TableMgr.Text_UIGetText(111), Host.Find<GameText>().textLable.text);
        // The kill counter starts at 0 of the 2 targets.
        Assert.Equal("0 / 2", TagMgr.MissionClear.kill.text);
        Vector3 p = TagMgr.AirplaneCtl.transform.position;
        Host.Step(3);
        // Three frames of play move the fighter forward along z.
        Assert.True(TagMgr.AirplaneCtl.transform.position.z > p.z);
    }

    [Fact] // job 31
    public void KillObjective_EndsTheMission_SavesTheResult_AndTheLobbyComesBack()
    {
        Play();
        // The player signs in first so the result's score can be posted to the leaderboard.
        Social.localUser.Authenticate(ok => { });
        int gold = C.userGold;
        NPCCtl truck = Npcs(1)[0];
        // With one group-3 target and an HP limit of 100, CheckKill is false while the truck has
        // HP and true at 0.
        Npc.Kill_TgGroup3[0] = 1;
        Npc.Kill_TgGroup3HP[0] = 100;
        Assert.False(Npc.CheckKill(truck));
        truck.hp = 0;
        Assert.True(Npc.CheckKill(truck));
        // Killing both planes meets the objective, so the result shows at once and the landing
        // completes.
        foreach (NPCCtl n in Npcs(0))
            Kill(n);
        Assert.True(Ui.isResult);
        Assert.True(Landing.isComplete);
        Land();
        Assert.Equal(gold + TableMgr.mission[0].ClearRewardG1, C.userGold);
        // Save slot 20 holds 2 after this success; the failures below leave 1.
        Assert.Equal(2, C.saveData1[20]);
        Assert.Equal(1, C.saveData1[21]);
        Assert.Equal(MainUIMgr.STATE.MissionInfo, MainUIMgr.state);
        Assert.Equal(TableMgr.MissionText_MissTitle(TableMgr.mission[0].Mission_Text), TagMgr.MissionInfoCtl.missionTitle.text);
        // The leaderboard receives the player's BP.
        Assert.Equal(C.userBP, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_WORLD_RANKING"]);
        Assert.Empty(Host.Exceptions);
    }

    [Fact] // job 31: the time limit
    public void TimeRunningOut_FailsAKillMission_AndCompletesAProtectMission()
    {
        Play(12);
        Kill(Npcs(0)[0]);
        // The step bounds are 30 times the limits plus 30: one kill of two when the 60 s end fails
        // the mission.
        Assert.True(Host.StepUntil(() => Ui.isResult, 61 * 30));
        Assert.False(Landing.isComplete);
        Assert.True(Ui.landing.activeSelf);
        Land();
        Assert.Equal(1, C.saveData1[20]);

        Play(9);
        // In protect mission 9, NPC 1 moves, and surviving the 30 s completes the mission.
        Assert.True(Npcs(1)[0].IsState(NPCCtl.STATE.MOVE));
        Assert.True(Host.StepUntil(() => Ui.isResult, 31 * 30));
        Assert.True(Landing.isComplete);
    }

    [Fact] // job 31: losing the protected NPC
    public void ProtectedNpcLost_FailsTheMission()
    {
        Play(9);
        // Losing the protected NPC ends the mission at once, failed.
        Kill(Npcs(1)[0]);
        Assert.True(Ui.isResult);
        Assert.False(Landing.isComplete);
    }

    [Fact] // job 31: score
    public void ScoreObjective_IsReachedByKills()
    {
        Play(6);
        Kill(Npcs(0)[0]);
        Assert.False(Ui.isResult);
        // Each kill scores 50, so the first reaches 50 of 100 and the second ends the mission.
        Assert.Equal("50 / 100", TagMgr.MissionClear.score.text);
        Kill(Npcs(0)[1]);
        Assert.True(Ui.isResult);
        Assert.True(Landing.isComplete);
    }

    [Fact] // job 32
    public void BulletHits_LowerHp_KillWithEffects_CountAndDropItems()
    {
        Play();
        // The plane with the drop is chosen so its kill leaves exactly one table-1 item.
        NPCCtl plane = Npcs(0).Single(n => DropBox(n) == 0);
        Hit(plane);
        Assert.Equal(TableMgr.npc[0].HP - TableMgr.fighter[0].BulletDPower, plane.hp);
        // The HP bar's fill is hp divided by the table HP.
        Assert.Equal((float)plane.hp / TableMgr.npc[0].HP, plane.hpBar.f.fillAmount);
        Assert.True(plane.killIcon.activeSelf);
        Kill(plane);
        // The dead NPC is destroyed on the next frame.
        Host.Step();
        Assert.True(plane == null);
        Assert.Equal(1, Npc.cnt[0]);
        Assert.Equal(1, NPCMgr.AircraftsDestroyed);
        Assert.Equal(TableMgr.npc[0].DScore, Npc.DScore);
        Assert.Single(Items(1));

        // NPC 5 dies in one hit and is counted with the NPC 0 kills in cnt[0] and in the kill
        // objective.
        NPCCtl simple = Npc.Create(5, Vector3.zero, Quaternion.identity).GetComponent<NPCCtl>();
        Host.Step();
        Hit(simple);
        Host.Step();
        Assert.True(simple == null);
        Assert.Equal(2, Npc.cnt[0]);
        Assert.Equal(1, Npc.Kill_SucCondition1Cur);
    }

    [Fact] // job 32: the fighter's gun
    public void Gun_FiresAheadWhileInPlay_AndItsBulletCountsTowardTheKill()
    {
        Play();
        // After 15 frames the gun has fired, and every bullet is ahead of the fighter.
        Host.Step(15);
        GameObject[] fired = Bullets();
        Assert.NotEmpty(fired);
        Assert.All(fired, b => Assert.True(b.transform.position.z > TagMgr.AirplaneCtl.transform.position.z));
        Ui.InGame_Pause();
        // While paused, no new bullets appear.
        Host.Step(30);
        Assert.Equal(fired.Length, Bullets().Length);
        Ui.InGame_Pause();
        NPCCtl target = Npcs(0)[0];
        while (target.hp > 0)
            target.SendMessage("OnTriggerEnter", fired[0].GetComponent<Collider>());
        Assert.Equal(1, Npc.Kill_SucCondition1Cur);
        Host.Step(30);
        // The fired bullet is gone within 30 frames.
        Assert.True(fired[0] == null);
    }

    [Fact] // job 32: armed NPCs
    public void ArmedNpcs_HitTheFighterInRange_NotWhileItEvades_AndHp0FailsTheMission()
    {
        Play();
        AirplaneCtl fighter = TagMgr.AirplaneCtl;
        // Accuracy is set to 100 plus the fighter's avoidability so every shot in range lands.
        TableMgr.npc[0].W1Accuracy = 100 + TableMgr.fighter[0].Avoidability;
        fighter.AvoidabilityTime = 2;
        // For the 2 s of evasion, 50 frames pass with no damage; 60 frames later the fighter has
        // been hit.
        Host.Step(50);
        Assert.Equal(TableMgr.fighter[0].HP, fighter.hp);
        Host.Step(60);
        Assert.True(fighter.hp < TableMgr.fighter[0].HP);
        Ui.InGame_Pause();
        Host.Step();
        // Pause hides the buy button once the fighter is damaged.
        Assert.False(TagMgr.Pause.buyOff.activeSelf);
        Ui.InGame_Pause();
        // At 1 HP the next hit fails the mission within 60 steps.
        fighter.hp = 1;
        Assert.True(Host.StepUntil(() => Ui.isResult, 60));
        Assert.False(Landing.isComplete);
        Assert.True(Ui.landing.activeSelf);
    }

    [Fact] // job 33
    public void PickUps_AddGold_AndMovePointsCompleteAMoveMission()
    {
        Play(3);
        // An extra NPC 0 with drop rate 0 is killed so a table-1 item falls.
        Npc.Create(0, Vector3.zero, Quaternion.identity).GetComponent<NPCCtl>().SetItemDropRate(0);
        Kill(Npcs(0).Last());
        Host.Step();
        Pick(Items(1)[0]);
        // Picking it adds its gold to the run's total and shows text 97 with its name.
        Assert.Equal(TableMgr.item_consumable[1].Gold, TagMgr.DropItemMgr.gold);
        Assert.Equal(string.Format(TableMgr.Text_UIGetText(97), TableMgr.Item_Consumable_Name(1)), Host.Find<DropItemText>().text.text);
        int gold = C.userGold;
        foreach (DropItemCtl point in Items(0))
            Pick(point);
        // The third move point completes mission 3; the item gold and the clear reward reach the
        // balance only after landing.
        Assert.Equal(3, Npc.Move_SucConditionCur);
        Assert.True(Landing.isComplete && Ui.isResult);
        Land();
        Assert.Equal(gold + TableMgr.item_consumable[1].Gold + TableMgr.mission[3].ClearRewardG1, C.userGold);
    }

    [Fact] // job 34
    public void Effects_Sky_AndClouds()
    {
        Play();
        // Effect 29 follows the fighter, whatever its start position, and is gone within 70
        // frames.
        GameObject fx = TagMgr.EffectMgr.Create(29, new Vector3(0, 0, 50));
        Host.Step();
        Assert.Equal(TagMgr.AirplaneCtl.transform.position, fx.transform.position);
        Host.Step(70);
        Assert.True(fx == null);
        Assert.Same(TagMgr.SkyBoxMgr.Objects[0], RenderSettings.skybox);
        // The skybox rotation follows the fighter's m_vRot.
        TagMgr.AirplaneCtl.m_vRot = new Vector3(10, 20, 0);
        Host.Step();
        Assert.Equal(Quaternion.Euler(10, 20, 0), Host.Find<SkyBoxCtl>().transform.rotation);
        Assert.NotNull(TagMgr.MSCloudCtl);
    }

    [Fact] // job 35
    public void Cameras_ChaseTheFighter()
    {
        Play();
        CameraMgr cam = Host.Find<CameraMgr>();
        Host.Step(30);
        Assert.Same(TagMgr.AirplaneCtl.gameObject, cam.target);
        Assert.True(Vector3.Distance(cam.transform.position, TagMgr.AirplaneCtl.transform.position) < 10);
        // Zoom(200) settles at a distance of about 10.
        cam.Zoom(200);
        Host.Step(60);
        Assert.InRange(cam.distance, 9.9f, 10.1f);
        ThirdPersonCamera follow = Host.Find<ThirdPersonCamera>();
        Vector3 toFighter = TagMgr.AirplaneCtl.transform.position - follow.transform.position;
        Assert.InRange(toFighter.magnitude, 5, 30);
        // The follow camera stays 5 to 30 units from the fighter and looks straight at it.
        Assert.True(Vector3.Distance(toFighter.normalized, follow.transform.forward) < 0.001f);
        cam.width = 1;
        cam.widthDamping = 30;
        Host.Step();
        float sideways = (float)typeof(CameraMgr).GetField("currentWidth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cam);
        Assert.InRange(sideways, 1.77f, 1.78f);
    }

    [Fact] // job 36
    public void Tutorial_TipsFollowTheMovePoints()
    {
        TestWorld.BootToLobby();
        Host.Step(2);
        TagMgr.CampChoice.Click_Camp1();
        TagMgr.MainUIMgr.Statr_GameScene_Tutorial();
        Assert.True(Host.StepUntil(() => TagMgr.GameMgr != null && TagMgr.GameMgr.bLoadingComplete));
        Host.Step(2);
        // The camp 1 tutorial runs mission 180.
        Assert.Equal(180, EpisodeCtl.CurrentMissionIdx());
        Host.Find<TouchScreen>().TouchScreen_CountStart();
        Assert.True(Host.StepUntil(() => Ui.tutorial.activeSelf, 100));
        Tutorial tutorial = Host.Find<Tutorial>();
        Assert.True(tutorial.isTutorialActive());
        tutorial.TouchTutorial();
        Assert.False(TagMgr.GameMgr.isPause);
        DropItemCtl[] points = Items(0);
        // The first point opens tip 02 and stops time; four taps close the tips, and the sixth
        // point ends the tutorial.
        Pick(points[0]);
        Host.Step();
        Assert.True(tutorial.tutorial_tip02[0].activeSelf);
        Assert.Equal(0f, Time.timeScale);
        for (int i = 1; i < 5; i++)
            Pick(points[i]);
        for (int i = 0; i < 4; i++)
        {
            Host.MouseDown();
            Host.Step();
        }
        Assert.False(Ui.tutorial.activeSelf);
        Pick(points[5]);
        Land();
        Assert.False(MainUIMgr.isTutorial);
    }

    [Fact] // job 37
    public void Pause_BuysItsItem_OffersTheAd_AndQuits()
    {
        Play();
        Ui.InGame_Pause();
        Assert.True(TagMgr.GameMgr.isPause);
        Assert.Equal(0f, Time.timeScale);
        Host.Step();
        // The buy button shows at full HP and hides once HP drops.
        Assert.True(TagMgr.Pause.buyOff.activeSelf);
        TagMgr.AirplaneCtl.hp = 10;
        Host.Step();
        Assert.False(TagMgr.Pause.buyOff.activeSelf);
        // 5 gold is short and shows popup 3; Escape closes it and restores time scale 1.
        C.userGold = 5;
        Ui.Pause_ItemAdd(true);
        Assert.Equal(3, Host.Find<PopupIngame>().idx);
        Host.KeyUp(KeyCode.Escape);
        Host.Step();
        Assert.Null(Host.Find<PopupIngame>());
        Assert.Equal(1f, Time.timeScale);
        C.userGold = 100;
        Ui.Pause_ItemAdd(true);
        // The item costs 10 gold and heals half the fighter's HP (10 + HP / 2), with effect 29.
        Assert.Equal(90, C.userGold);
        Assert.Equal(10 + TableMgr.fighter[0].HP / 2, TagMgr.AirplaneCtl.hp);
        EffectToPlayer fx = Host.Find<EffectToPlayer>();
        Assert.Equal(29, fx.GetComponent<EffectCtl>().tableIndex);

        Ui.CreatePopup(16).GetComponent<PopupIngame>().PopupSelectOK();
        Assert.False(Ui.advertise.activeSelf);
        Assert.True(Ui.itmeBtn.activeSelf);
        Ui.SettingButton();
        Assert.True(VirtualPADSetting.Instance._Visible.activeSelf);
        Assert.False(Ui.pause.activeSelf);
        // Submit leaves the pad settings for the touch screen, and play resumes within 5 steps.
        VirtualPADSetting.Instance.Click_Submit();
        Assert.True(Ui.touchScreen.activeSelf);
        Assert.True(Host.StepUntil(() => !TagMgr.GameMgr.isPause, 5));
        Assert.Equal(1f, Time.timeScale);
        Host.Step(10);
        Assert.Equal(TagMgr.AirplaneCtl.transform.position, fx.transform.position);
        // OK on popup 32 quits.
        Ui.CreatePopup(32).GetComponent<PopupIngame>().PopupOK();
        Assert.True(Host.QuitRequested);
    }

    [Fact] // job 37: abort
    public void PauseAbort_LandsTheMissionFailed()
    {
        Play(12);
        C.userBP = 10;
        int gold = C.userGold;
        Ui.InGame_Pause();
        // Aborting fails the mission: gold stays the same and BP drops by the mission's penalty,
        // 10 - 1 = 9.
        Ui.Pause_Abort();
        Assert.True(Ui.landing.activeSelf);
        Land();
        Assert.Equal(gold, C.userGold);
        Assert.Equal(10 - TableMgr.mission[12].FailPenaltyStar1, C.userBP);
        Assert.Equal(1, C.saveData1[20]);
        Assert.False(TableMgr.LastMissionSuccess);
    }

    [Fact] // job 38
    public void VirtualPad_Steers()
    {
        Play();
        // Pad type 2 shows the pad where the touch presses.
        TableMgr.virtualPAD = 2;
        VirtualPAD pad = Host.Find<VirtualPAD>();
        Host.Touch(new Vector2(100, 100));
        pad.SendMessage("OnPress", true);
        Assert.True(pad._VirtualPAD.gameObject.activeSelf);
        Host.Step();
        Host.Touch(new Vector2(300, 100));
        pad.SendMessage("OnDrag", new Vector2(200, 0));
        // A 200 px drag moves the knob only to its limit, 45 to 50.
        Assert.InRange(pad._VirtualPADFront.transform.localPosition.x, 45, 50);
        float yaw = TagMgr.AirplaneCtl.m_vRot.y;
        Host.Step(30);
        // In 30 frames the yaw turns by at most the TurnRate.
        Assert.InRange(TagMgr.AirplaneCtl.m_vRot.y - yaw, TableMgr.fighter[0].TurnRate * 0.85f, TableMgr.fighter[0].TurnRate);
        pad.SendMessage("OnPress", false);
        // Releasing returns the knob to the centre.
        Assert.Equal(Vector3.zero, pad._VirtualPADFront.transform.localPosition);
        Host.Step();
        // With another finger held still at 900, the pad keeps tracking the touch that pressed it.
        Host.Touch(new Vector2(900, 100), TouchPhase.Stationary);
        Host.Touch(new Vector2(100, 100));
        pad.SendMessage("OnPress", true);
        Host.Step();
        Host.Touch(new Vector2(300, 100));
        pad.SendMessage("OnDrag", new Vector2(200, 0));
        Assert.InRange(pad._VirtualPADFront.transform.localPosition.x, 45, 50);
        Assert.Empty(Host.Exceptions);
    }

    [Fact] // job 39
    public void RewardBoxes_CreditWhatTheyShow()
    {
        // With this seed the second box opened sits off its shuffled reward slot.
        System.Environment.SetEnvironmentVariable("UNITY_RANDOM_SEED", "1");
        Play();
        System.Environment.SetEnvironmentVariable("UNITY_RANDOM_SEED", null);
        foreach (NPCCtl n in Npcs(0))
            Kill(n);
        Host.Step(2);
        ChooseReward reward = Host.Find<ChooseReward>();
        float x = reward.mask.transform.position.x;
        Host.Step(5);
        // The box mask moves while the boxes shuffle.
        Assert.NotEqual(x, reward.mask.transform.position.x);
        for (int pick = 0; pick < 2; pick++)
        {
            int m = C.userM, gold = C.userGold, parts = C.userItems[2];
            reward.ReadyToSelect();
            reward.AutoChooseItem();
            // The text under the picked box must match what was credited: text 129 for M, 130 for
            // gold, 128 for item 2.
            string shown = reward.itemNames[Picked(reward).Last()].text;
            string credited = C.userM != m ? string.Format(TableMgr.Text_UIGetText(129), (C.userM - m).ToString("n0"))
                : C.userGold != gold ? string.Format(TableMgr.Text_UIGetText(130), (C.userGold - gold).ToString("n0"))
                : string.Format(TableMgr.Text_UIGetText(128), TableMgr.Item_Info_Name(2), C.userItems[2] - parts);
            Assert.Equal(shown, credited);
            C.userGold += 100;
            if (pick == 0)
                reward.ChooseOnceAgain();
        }
        // OK closes the boxes and starts the landing.
        reward.OnClickOK();
        Assert.True(Ui.landing.activeSelf);
    }
}
