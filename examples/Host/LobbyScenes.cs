// The lobby's scenes (LoginUIScene, LoadingUIScene, MainUIScene) and the prefabs the lobby code
// instantiates, built as the editor would have saved them. Art is blank; Host.Wire gives every
// field left null a blank object. Objects are built inactive and shown once wired, so Awake and
// OnEnable see their fields set, as they do when a saved scene loads.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Registers the lobby's scenes: SCENE_LOGO builds the login UI and SCENE_MENU the main menu.
    /// It also registers the prefabs the lobby code instantiates.
    /// </summary>
    static partial void RegisterLobby()
    {
        Host.RegisterScene(LoadingMgr.SCENE_LOGO, BuildLogin);
        Host.RegisterScene("LoadingUIScene", BuildLoading);
        Host.RegisterScene(LoadingMgr.SCENE_MENU, BuildMainUI);

        // Popup needs a UIPanel on the same object, added before wiring.
        Host.RegisterPrefab("Lobby/Popup", go =>
        {
            go.AddComponent<UIPanel>();
            Host.Wire(go.AddComponent<Popup>());
        });
        Host.RegisterPrefab("Lobby/WaitPopup", go => Host.Wire(go.AddComponent<WaitPopup>()));
        Host.RegisterPrefab("QuestItem", go =>
        {
            QuestItem q = go.AddComponent<QuestItem>();
            // QuestItem gets four labels, and DailyQuestItem five labels plus two item sprites.
            // These are set before Wire fills whatever is left.
            q._Label = Many<UILabel>(go.transform, "Label", 4);
            Host.Wire(q);
        });
        Host.RegisterPrefab("DailyQuestItem", go =>
        {
            DailyQuestItem q = go.AddComponent<DailyQuestItem>();
            q._Label = Many<UILabel>(go.transform, "Label", 5);
            q._SpriteItem = Many<UISprite>(go.transform, "Item", 2);
            Host.Wire(q);
        });
        Host.RegisterPrefab("Lobby/LabItem", go => Host.Wire(go.AddComponent<LabOnClick>()));
        Host.RegisterPrefab("Lobby/CustomMission", go =>
        {
            CustomOnClick c = go.AddComponent<CustomOnClick>();
            c.stars = Many<UISprite>(go.transform, "Star", 3);
            Host.Wire(c);
        });
        Host.RegisterPrefab("Lobby/RankRow", go => Host.Wire(go.AddComponent<RankOnClick>()));
        Host.RegisterPrefab("Lobby/NationRankRow", go => Host.Wire(go.AddComponent<NationRankOnClick>()));
        // The IAB listener prefab only gets its component; it is not wired.
        Host.RegisterPrefab("Lobby/GoogleIABEventListener", go => go.AddComponent<MyGoogleIABEventListener>());
    }

    // A new object under parent holding a T, inactive until Show.
    static T New<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null)
            go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    // Wires what is left blank and gives the object its saved active state.
    static T Show<T>(T c, bool active = true) where T : Component
    {
        // Wire runs before activation, so every field is set by the time the object turns on.
        // Passing false still wires the object, which suits panels saved hidden.
        Host.Wire(c);
        c.gameObject.SetActive(active);
        return c;
    }

    /// <summary>
    /// Makes n wired, active children named name0 to name(n-1); Many&lt;UILabel&gt;(t, "Label", 3)
    /// gives Label0, Label1 and Label2.
    /// </summary>
    static T[] Many<T>(Transform parent, string name, int n) where T : Component
    {
        T[] a = new T[n];
        for (int i = 0; i < n; i++)
            a[i] = Show(New<T>(name + i, parent));
        return a;
    }

    /// <summary>
    /// Unlike New&lt;T&gt;, this gives an active plain object with no components, and it is not
    /// wired.
    /// </summary>
    static GameObject Blank(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// The cast throws if what loads from the path is not a GameObject.
    /// </summary>
    static GameObject Prefab(string path)
    {
        return (GameObject)Resources.Load(path);
    }

    static void BuildLogin()
    {
        // The three ad managers share one object, which is built active and never wired.
        GameObject ads = new GameObject("ADMgr");
        ads.AddComponent<ADColonyMgr>();
        ads.AddComponent<VungleMgr>();
        ads.AddComponent<UnityADMgr>();

        CrossPromotionMgr cross = New<CrossPromotionMgr>("CrossPromotionMgr");
        // CrossPromotionMgr is shown active, with its _CrossPromotion child hidden.
        Show(cross)._CrossPromotion.SetActive(false);

        LogoUIMgr logo = New<LogoUIMgr>("LogoUIMgr");
        // The popup prefabs and the wired loading bar are assigned before logo is shown.
        logo._Popup = Prefab("Lobby/Popup");
        logo._WaitPopup = Prefab("Lobby/WaitPopup");
        logo.loadingBar = Show(New<LoadingBar>("LoadingBar", logo.transform)).transform;
        Show(logo);
    }

    static void BuildLoading()
    {
        LoadingMgr loading = New<LoadingMgr>("LoadingMgr");
        loading.loadingBar = Show(New<LoadingBar>("LoadingBar", loading.transform)).transform;
        Show(loading);
    }

    static void BuildMainUI()
    {
        Transform root = new GameObject("UI Root").transform;

        // The clouds register before MainUIMgr starts, as its start tints them.
        Show(New<MSCloudCtl>("MSCloud"));
        // Item_Popup needs its UIPanel added before Show, like the Popup prefab.
        Item_Popup itemPopup = New<Item_Popup>("Item_Popup", root);
        itemPopup.gameObject.AddComponent<UIPanel>();
        Show(itemPopup);

        // Panels whose Instance the menu reads from its first frame: the holder stays active, the
        // panel itself (_Visible) starts hidden.
        Quest quest = New<Quest>("Quest", root);
        quest._Label = Many<UILabel>(quest.transform, "Label", 4);
        Show(quest)._Visible.SetActive(false);

        Package package = New<Package>("Package", root);
        package._Label = Many<UILabel>(package.transform, "Label", 4);
        package._ItemObj = new GameObject[TableMgr.Package_Info.STEP_CNT];
        package._ItemIcon = Many<UISprite>(package.transform, "ItemIcon", TableMgr.Package_Info.STEP_CNT);
        package._ItemCnt = Many<UILabel>(package.transform, "ItemCnt", TableMgr.Package_Info.STEP_CNT);
        // Each _ItemObj entry is the very object holding ItemIcon i, so toggling _ItemObj[i]
        // toggles that icon. All four arrays have STEP_CNT entries.
        for (int i = 0; i < package._ItemObj.Length; i++)
            package._ItemObj[i] = package._ItemIcon[i].gameObject;
        package._Price = new GameObject[] { Blank("Price0", package.transform), Blank("Price1", package.transform) };
        Show(package)._Visible.SetActive(false);

        // Same as the game scene's pad, except the three mode objects are children of the pad.
        VirtualPADSetting pad = New<VirtualPADSetting>("VirtualPADSetting", root);
        pad._Label = Many<UILabel>(pad.transform, "Label", 7);
        pad._Type = new GameObject[] { Blank("Keypad", pad.transform), Blank("Stick", pad.transform), Blank("Tilt", pad.transform) };
        Show(pad)._Visible.SetActive(false);

        MainUIMgr ui = New<MainUIMgr>("MainUIMgr", root);
        ui._Popup = Prefab("Lobby/Popup");
        ui._WaitPopup = Prefab("Lobby/WaitPopup");
        ui.GoogleIABEventListener = Prefab("Lobby/GoogleIABEventListener");
        Transform t = ui.transform;

        // Main and MainPivot are wired but start hidden. Mission is a bare holder.
        ui.main = Show(New<Main>("Main", t), false).gameObject;
        ui.mainpivot = Show(New<MainPivot>("MainPivot", t), false).gameObject;
        ui.mission = Blank("Mission", t);
        ui.mission_ep = BuildEpisodes(t);
        ui.mission_info = BuildMissionInfo(t);
        ui.custom_mission = BuildCustom(t);
        ui.store_01 = Show(New<StoreCtl>("Store", t), false).gameObject;
        ui.store_02 = Blank("Store_02", t);
        // UIGrid_G sits under Store_02 and holds two gold buttons, with idx 0 and 1.
        ui.UIGrid_G = Blank("UIGrid_G", ui.store_02.transform);
        for (int i = 0; i < 2; i++)
        {
            GoldOnClick gold = New<GoldOnClick>("Gold" + i, ui.UIGrid_G.transform);
            gold.idx = i;
            Show(gold);
        }
        ui.option = BuildOption(t);
        ui.lab = BuildLab(t);

        Profile profile = New<Profile>("Profile", t);
        // The nickname input starts hidden, and input points at the UIInput on that same object.
        profile.InputNickName = Show(New<UIInput>("InputNickName", profile.transform), false).gameObject;
        profile.input = profile.InputNickName.GetComponent<UIInput>();
        ui.Profile = Show(profile, false).gameObject;

        CampChoice camp = New<CampChoice>("CampChoice", t);
        camp.camp = new GameObject[] { Blank("Camp1", camp.transform), Blank("Camp2", camp.transform) };
        ui.campChoice = Show(camp, false).gameObject;

        // Rank is a bare holder for three ranking panels: all players, nations and the player's
        // nation.
        ui.Rank = Blank("Rank", t);
        ui.allRank = BuildRanking<RankingCtl>(ui.Rank.transform);
        ui.nationRank = BuildRanking<RankingNationCtl>(ui.Rank.transform);
        ui.nationMyRank = BuildRanking<RankingNationMyCtl>(ui.Rank.transform);

        ui.quest = quest.gameObject;
        Show(ui);

        // This runs after Show(ui) because several entries, such as PleaseUpdateNewVersion,
        // dailyQuest and FreeBtn, are never assigned here and exist only once Wire has filled
        // them. It is also where MissionInfo, left active by BuildMissionInfo, is hidden.
        foreach (GameObject hidden in new GameObject[] { ui.main, ui.mission, ui.mission_ep, ui.mission_info, ui.store_02, ui.Rank,
            ui.PleaseUpdateNewVersion, ui.UIGrid_M, ui.dailyQuest, ui.accumulateQuest, ui.choice_camp_pop, ui.w1_b_lobbybackground,
            ui.w1_b_shopbackground, ui.storepivot, ui.bannerViewObj, ui.FreeBtn })
            hidden.SetActive(false);

        GooglePlayCtl google = New<GooglePlayCtl>("GooglePlayCtl", root);
        Show(google);
        // Adds two Item objects at the root, with itemIdx 0 and 1, built after the menu is shown.
        for (int i = 0; i < 2; i++)
        {
            Item item = New<Item>("Item" + i, root);
            item.itemIdx = i;
            Show(item);
        }
    }

    /// <summary>
    /// Builds four episode buttons with epIndex 0 to 3, kept in episodes. It also adds the label
    /// and custom-mission objects, and returns the whole panel hidden.
    /// </summary>
    static GameObject BuildEpisodes(Transform parent)
    {
        EpisodeCtl ctl = New<EpisodeCtl>("MissionEp", parent);
        ctl.episodes = new GameObject[4];
        for (int i = 0; i < ctl.episodes.Length; i++)
        {
            EpisodeOnClick ep = New<EpisodeOnClick>("Episode" + i, ctl.transform);
            ep.epIndex = i;
            ctl.episodes[i] = Show(ep).gameObject;
        }
        Show(New<Episode>("EpisodeLabels", ctl.transform));
        Show(New<EpisodeCustomMissions>("CustomMissionsButton", ctl.transform));
        return Show(ctl, false).gameObject;
    }

    static GameObject BuildMissionInfo(Transform parent)
    {
        MissionInfoCtl info = New<MissionInfoCtl>("MissionInfo", parent);
        // Builds three difficulty buttons with modeIdx 0 to 2. Each is a UISprite, TweenColor and
        // DifficultyBtn on one object. Showing the DifficultyBtn wires only that component and
        // activates the shared object.
        for (int i = 0; i < 3; i++)
        {
            GameObject go = New<UISprite>("Difficulty" + i, info.transform).gameObject;
            go.AddComponent<TweenColor>();
            DifficultyBtn btn = go.AddComponent<DifficultyBtn>();
            btn.modeIdx = i;
            Show(btn);
        }
        // Active at load so MissionInfoCtl registers before its first visit; BuildMainUI hides it.
        return Show(info).gameObject;
    }

    static GameObject BuildCustom(Transform parent)
    {
        // Both mission slots load the same prefab, and idxs starts as an empty list.
        CustomCtl custom = New<CustomCtl>("CustomMission", parent);
        custom.mission_01 = Prefab("Lobby/CustomMission");
        custom.mission_02 = Prefab("Lobby/CustomMission");
        custom.idxs = new System.Collections.Generic.List<int>();
        Show(New<CustomMission>("Labels", custom.transform));
        return Show(custom, false).gameObject;
    }

    static GameObject BuildOption(Transform parent)
    {
        Option option = New<Option>("Option", parent);
        // The option buttons' sprites carry the UIButton whose colour marks the setting in use.
        foreach (System.Reflection.FieldInfo f in typeof(Option).GetFields())
        {
            // Only public fields of type UISprite get a sprite, each named after its field.
            if (f.FieldType == typeof(UISprite))
            {
                UISprite s = New<UISprite>(f.Name, option.transform);
                s.gameObject.AddComponent<UIButton>();
                f.SetValue(option, Show(s));
            }
        }
        return Show(option, false).gameObject;
    }

    static GameObject BuildLab(Transform parent)
    {
        Lab lab = New<Lab>("Lab", parent);
        Transform t = lab.transform;
        lab.stars = Many<UISprite>(t, "Star", 5);
        lab.unlockItem = Many<UISprite>(t, "UnlockItem", 2);
        lab.unlockValue = Many<UILabel>(t, "UnlockValue", 2);
        lab.statistic = Show(New<FighterStatistic>("FighterStatistic", t));
        lab.weaponInfo = Show(New<LabWeaponInfo>("LabWeaponInfo", t));
        lab.labPopup = Show(New<LabPopup>("LabPopup", t), false);
        lab.choicePopup = Show(New<LabChoicePopup>("LabChoicePopup", t), false);
        // The grid count follows TableMgr.researchTab.Count, so researchTab must exist when the
        // menu is built. Each grid gets its tab number as a short and the LabItem prefab.
        lab.grids = new LabGrid[TableMgr.researchTab.Count];
        for (int i = 0; i < lab.grids.Length; i++)
        {
            LabGrid grid = New<LabGrid>("LabGrid" + i, t);
            grid.tabIndex = (short)i;
            grid.item = Prefab("Lobby/LabItem");
            grid.gameObject.AddComponent<UIGrid>();
            lab.grids[i] = Show(grid);
        }
        return Show(lab, false).gameObject;
    }

    /// <summary>
    /// Names the panel after its type and returns it hidden. RankingNationCtl gets three nation
    /// sprites, names and scores plus seven rows, and RankingCtl gets ten rows. A type that matches
    /// neither test gets only what Wire fills.
    /// </summary>
    static GameObject BuildRanking<T>(Transform parent) where T : Component
    {
        T ctl = New<T>(typeof(T).Name, parent);
        Transform t = ctl.transform;
        if (ctl is RankingNationCtl nation)
        {
            nation.nation = Many<UISprite>(t, "Nation", 3);
            nation.name = Many<UILabel>(t, "Name", 3);
            nation.score = Many<UILabel>(t, "Score", 3);
            nation.rankOnClick = Rows<NationRankOnClick>(t, "Lobby/NationRankRow", 7);
        }
        else if (ctl is RankingCtl all)
            all.rankOnClick = Rows<RankOnClick>(t, "Lobby/RankRow", 10);
        return Show(ctl, false).gameObject;
    }

    /// <summary>
    /// Instantiates the prefab n times under parent and returns the T from each copy. The rows are
    /// not passed to Show, so their wiring comes from the prefab builders, which call Host.Wire.
    /// </summary>
    static T[] Rows<T>(Transform parent, string prefab, int n) where T : Component
    {
        T[] rows = new T[n];
        for (int i = 0; i < n; i++)
        {
            GameObject row = (GameObject)Object.Instantiate(Prefab(prefab));
            row.transform.parent = parent;
            rows[i] = row.GetComponent<T>();
        }
        return rows;
    }
}
