// Jobs 7-12: purchase, cross promotion, Google Play, rewarded ads, push registration, terms
// agreement, through the game's own code and the stand-ins of the outside services.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test rebuilds its world through TestWorld.Fresh or Lobby, so gold, prefs and cached files
/// from one test never reach another. The tests also share engine statics, which is why TestWorld
/// turns off parallel runs.
/// </summary>
public class ServicesTests
{
    // Steps frames with a little wall-clock time each, so local HTTP answers can arrive.
    static bool Run(Func<bool> done, int frames = 900)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Host.Step();
            Thread.Sleep(2);
        }
        return done();
    }

    static void Lobby()
    {
        TestWorld.BootToLobby();
        // Booting can return before the main UI manager is set, and every lobby test reads
        // TagMgr.MainUIMgr, so this waits a bounded number of steps for it.
        Assert.True(Host.StepUntil(() => TagMgr.MainUIMgr != null, 10));
    }

    /// <summary>
    /// This counts every popup with that idx, including ones left from earlier actions, so callers
    /// compare against a count taken before the click.
    /// </summary>
    static int Shown(int popup) { return Host.FindAll<Popup>().Count(p => p.idx == popup); }

    // A release build: purchases go through billing and the verification server.
    static void Buy(bool paid, bool accept, Action click, int expectPopup)
    {
        using (var server = new VerifyServer())
        {
            server.Accept = accept;
            // Turning off the debug flag sends purchases down the release path through billing and
            // the verification server. The finally block restores it and the paid flag even when
            // an assertion throws, so later tests keep their settings.
            bool debug = Debug.isDebugBuild;
            Debug.isDebugBuild = false;
            GoogleIAB.SetPaid(paid);
            try
            {
                // If a popup of the same idx from an earlier purchase is still present, a plain
                // "more than zero" check would pass before this purchase finishes.
                int before = Shown(expectPopup);
                click();
                Assert.True(Run(() => Shown(expectPopup) > before), "popup " + expectPopup + " not shown");
                // No waiting popup may be left once the result appears, whether the purchase
                // succeeded or failed.
                Assert.Empty(TagMgr.MainUIMgr.waitPopup);
            }
            finally
            {
                GoogleIAB.SetPaid(false);
                Debug.isDebugBuild = debug;
            }
        }
    }

    static void ClickGoldPack()
    {
        TagMgr.MainUIMgr.Main_GoCash();
        // Gold pack idx 0 matches shop_exchange[0], which GoldPack0 reads for the expected amount.
        Host.FindAll<GoldOnClick>().First(g => g.idx == 0).SendMessage("OnClick");
    }

    static void ClickPackage()
    {
        // Page 8 matches package_Info[8], which the first test uses for the expected gold.
        Package.Instance.SetPage(8);
        Package.Instance.Visible(true);
        Package.Instance.Click_Buy();
    }

    /// <summary>
    /// The gold for the first shop entry comes from the consumable item that
    /// shop_exchange[0].ItemIndex points to.
    /// </summary>
    static int GoldPack0 { get { return TableMgr.item_consumable[TableMgr.shop_exchange[0].ItemIndex].Gold; } }

    [Fact]
    public void Purchase_PaidAndVerified_GrantsGoldPackAndPackage()
    {
        Lobby();
        int gold = Constant.Instance.userGold;
        Buy(true, true, ClickGoldPack, 20);
        Assert.Equal(gold + GoldPack0, Constant.Instance.userGold);
        Buy(true, true, ClickPackage, 20);
        // Gold adds up across the two purchases: the start value, plus GoldPack0, plus the first
        // itemValue of package 8.
        Assert.Equal(gold + GoldPack0 + TableMgr.package_Info[8].itemValue[0], Constant.Instance.userGold);
    }

    [Fact]
    public void Purchase_Unpaid_GrantsNothingAndShowsFailure()
    {
        Lobby();
        int gold = Constant.Instance.userGold;
        // An unpaid purchase shows popup 17 on both the gold pack path and the package path, and
        // gold stays unchanged.
        Buy(false, true, ClickGoldPack, 17);
        Buy(false, true, ClickPackage, 17);
        Assert.Equal(gold, Constant.Instance.userGold);
    }

    [Fact]
    public void Purchase_PaidButRefusedByServer_GrantsNothing()
    {
        Lobby();
        int gold = Constant.Instance.userGold;
        // When billing succeeds but the server refuses, the same failure popup appears as for an
        // unpaid purchase.
        Buy(true, false, ClickGoldPack, 17);
        Assert.Equal(gold, Constant.Instance.userGold);
    }

    [Fact]
    public void CrossPromotion_ShowsEachImageThenLoadsTheLobby()
    {
        TestWorld.Fresh();
        // Fresh ids keep cached files from other runs from satisfying the File.Exists wait; the
        // files are deleted at the end.
        string[] ids = { "promo-" + Guid.NewGuid().ToString("N"), "promo-" + Guid.NewGuid().ToString("N") };
        using (new PromotionServer(ids))
        {
            SceneManager.LoadScene(LoadingMgr.SCENE_LOGO);
            // The logo waits for the phone, so the images arrive first.
            Assert.True(Run(() => File.Exists(Path.Combine(Application.temporaryCachePath, ids[1]))));
            CrossPromotionMgr cross = CrossPromotionMgr.Instance;
            Phone.Answer();
            Assert.True(Run(() => cross._CrossPromotion.activeSelf));
            Assert.Equal(32, cross._CrossPromotionTexture.mainTexture.width);
            // There are two images, so the first MoveScene moves to the second image and the panel
            // stays active. The second MoveScene leaves for the menu scene.
            cross.SendMessage("MoveScene");
            Assert.True(cross._CrossPromotion.activeSelf);
            cross.SendMessage("MoveScene");
            Assert.True(Host.StepUntil(() => Application.loadedLevelName == LoadingMgr.SCENE_MENU));
        }
        foreach (string id in ids)
            File.Delete(Path.Combine(Application.temporaryCachePath, id));
    }

    [Fact] // job 8: an image that fails to download is dropped, not fetched again every frame
    public void CrossPromotion_DropsAnImageThatFails()
    {
        TestWorld.Fresh();
        string id = "promo-" + Guid.NewGuid().ToString("N");
        using (new PromotionServer(id))
        {
            SceneManager.LoadScene(LoadingMgr.SCENE_LOGO);
            Assert.True(Run(() => File.Exists(Path.Combine(Application.temporaryCachePath, id))));
            CrossPromotionMgr cross = CrossPromotionMgr.Instance;
            // Changing the first entry to an id the server does not have makes its download fail.
            // Only the id part of the URL is replaced, so the rest of the address still points at
            // the server.
            cross._ImageID[0] = "missing";
            cross._ImageURL[0] = cross._ImageURL[0].Replace(id, "missing");
            cross.GetTexture();
            // The image list is private, so it is read through reflection; the IList reference
            // then shows its count as it changes.
            var images = (System.Collections.IList)typeof(CrossPromotionMgr).GetField("_ImageList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cross);
            // After GetTexture exactly one image is pending. The list must then drain to empty
            // instead of starting the download again.
            Assert.Single(images);
            Assert.True(Run(() => images.Count == 0));
        }
        File.Delete(Path.Combine(Application.temporaryCachePath, id));
    }

    [Fact]
    public void GooglePlay_SignInLeaderboardAndAchievements()
    {
        Lobby();
        GooglePlayCtl ctl = Host.Find<GooglePlayCtl>();
        // The first press signs in, which takes a couple of frames. Once the user is signed in,
        // the second press shows the leaderboard button.
        ctl.GooglePlayBtn();
        Host.Step(2);
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(1, PlayerPrefs.GetInt("authenticated"));
        ctl.GooglePlayBtn();
        Assert.True(ctl.googleLeaderboardBtn.activeSelf);

        // The userBP value is posted as the score on the world ranking board before that board is
        // shown.
        Constant.Instance.userBP = 1500;
        ctl.GoogleLeaderboardBtn();
        Host.Step(2);
        Assert.Equal(1500, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_WORLD_RANKING"]);
        Assert.Equal("leaderboard LEADERBOARD_ID_WORLD_RANKING", PlayGamesPlatform.Instance.ShownUI);

        // With userBP at 1500, the 1000 achievement is reported with 1000 and the 10000 one is not
        // reported at all.
        GooglePlayCtl.CheckGoogleAchievement();
        Assert.Equal(1000d, PlayGamesPlatform.Instance.Achievements["ACHIEVEMENT_ID_STARPOINT_1000"]);
        Assert.False(PlayGamesPlatform.Instance.Achievements.ContainsKey("ACHIEVEMENT_ID_STARPOINT_10000"));
        ctl.GoogleAchievementBtn();
        Assert.Equal("achievements", PlayGamesPlatform.Instance.ShownUI);
    }

    [Fact]
    public void RewardedAds_EachFinishedVideoPaysTwoGold_BannerFollowsExitPopup()
    {
        Lobby();
        MainUIMgr ui = TagMgr.MainUIMgr;
        int gold = Constant.Instance.userGold;
        ui.ADColonyShow();
        Host.Step(2);
        ui.VungleShow();
        Host.Step(2);
        ui.UnityADShow();
        Host.Step(2);
        // There are three providers and each finished video pays 2 gold, so gold rises by 6 and
        // popup 29 shows three times.
        Assert.Equal(gold + 6, Constant.Instance.userGold);
        Assert.Equal(3, Shown(29));
        Assert.True(ui.FreeBtn.activeSelf);

        // Click_Submit hides the banner. The first Escape opens the exit popup and shows the
        // banner; the second Escape closes the popup and hides it again.
        Package.Instance.Click_Submit();
        Assert.False(MainUIMgr.bannerView.IsShown);
        Host.KeyUp(KeyCode.Escape);
        Host.Step();
        Assert.True(MainUIMgr.bannerView.IsShown);
        Host.KeyUp(KeyCode.Escape);
        Host.Step();
        Assert.False(MainUIMgr.bannerView.IsShown);
    }

    /// <summary>
    /// done is set on both success and error, so the wait ends either way. A null error then means
    /// the push was accepted.
    /// </summary>
    class Reply : App42CallBack
    {
        public Exception error;
        public bool done;
        public void OnSuccess(object response) { done = true; }
        public void OnException(Exception e) { error = e; done = true; }
    }

    [Fact]
    public void PushRegistration_TokensReachTheBackend()
    {
        Lobby();
        PushNotificationiOS ios = new GameObject("iOSPush").AddComponent<PushNotificationiOS>();
        // The iOS path keeps the token in PlayerPrefs, while the Android path below stores it on
        // Constant.
        ios.SendMessage("onDidRegisterForRemoteNotificationsWithDeviceToken", "ios-token");
        Assert.Equal("ios-token", PlayerPrefs.GetString("deviceToken"));

        Phone.Send("onDidRegisterForRemoteNotificationsWithDeviceToken", "android-token");
        Assert.Equal("android-token", Constant.Instance.deviceToken);
        // This step lets the game act on the new token before a push is sent to its user.
        Host.Step();
        var reply = new Reply();
        new ServiceAPI("", "").BuildPushNotificationService().SendPushMessageToUser(Constant.Instance.userName, "hello", reply);
        Host.StepUntil(() => reply.done, 10);
        Assert.Null(reply.error);
    }

    [Fact]
    public void TermsAgreement_KoreanMccWaitsForBothAgreements()
    {
        TestWorld.Fresh();
        SceneManager.LoadScene(LoadingMgr.SCENE_LOGO);
        // The MCC message is sent only after PushNotificationAndroid exists in the logo scene.
        Host.StepUntil(() => Host.Find<PushNotificationAndroid>() != null, 10);
        Phone.Send("onAndroid_MCC", "450");
        LogoUIMgr logo = TagMgr.LogoUIMgr;
        Host.Step(100);
        Assert.Equal(LogoUIMgr.LOGO_TYPE.Agreed, logo.type);

        AgreedVelrovo agreed = Host.Find<AgreedVelrovo>();
        // One agreement alone leaves the logo in the Agreed state. Only after both does it move to
        // PURPLE and go on to the menu.
        agreed.SendMessage("agreedUseSuccess", "Y");
        Assert.Equal(LogoUIMgr.LOGO_TYPE.Agreed, logo.type);
        agreed.SendMessage("agreedPersonSuccess", "Y");
        Assert.Equal(LogoUIMgr.LOGO_TYPE.PURPLE, logo.type);
        Assert.True(Run(() => Application.loadedLevelName == LoadingMgr.SCENE_MENU));
    }
}
