// The mission's scenes (GameScene, the two tutorial scenes, GameUIScene loaded on top) and the
// prefabs the mission's managers create by number, built as the editor would have saved them.
// Art is blank: terrain, sky, fighters, NPCs, items and effects are empty objects with the
// components and tags the code looks for. Spot layouts follow Assets/Tables/epMission_Info.csv:
// layout 0 for camp 1's missions, 1 for camp 2's, 2 for the tutorial.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Sets the number of effect prefabs, Game/Effect0 to Game/Effect29. Only the last one (index
    /// EFFECT_COUNT - 1, here 29) also gets EffectToPlayer, so changing the count moves that
    /// component to a different index.
    /// </summary>
    const int EFFECT_COUNT = 30;

    /// <summary>
    /// Only hands delegates to Host; nothing here builds a scene. The two tutorial scenes register
    /// the same BuildGame as a normal mission, so all three get identical objects.
    /// </summary>
    static partial void RegisterGame()
    {
        Host.RegisterScene(LoadingMgr.SCENE_GAME, BuildGame);
        Host.RegisterScene(LoadingMgr.SCENE_A_TUTORIAL, BuildGame);
        Host.RegisterScene(LoadingMgr.SCENE_C_TUTORIAL, BuildGame);
        Host.RegisterScene("GameUIScene", BuildGameUI);

        // Registers one terrain prefab, Game/Terrain0, tagged "TerrainCtl", holding TerrainCtl and
        // a MeshRenderer.
        Manager<TerrainMgr>("Game/Terrain", 1, (go, i) => go.AddComponent<TerrainCtl>().gameObject.AddComponent<MeshRenderer>(), "TerrainCtl");
        // Registers 31 fighter prefabs, Game/Fighter0 to Game/Fighter30. Fighter i sets tableIndex
        // = i, so it reads row i of the fighter table. Each also gets a sphere collider and a
        // child holding SkyBoxCtl.
        Manager<AirplaneMgr>("Game/Fighter", 31, (go, i) =>
        {
            go.AddComponent<AirplaneCtl>().tableIndex = i;
            go.AddComponent<SphereCollider>();
            new GameObject("Sky").AddComponent<SkyBoxCtl>().transform.parent = go.transform;
        }, TagMgr.TAG_AIRPLANE);
        // NPC i uses row i; NPC 5 is a one-hit variant of NPC 0 that takes its hits in NPCBase.
        Manager<NPCMgr>("Game/NPC", 6, (go, i) =>
        {
            NPCCtl npc = go.AddComponent<NPCCtl>();
            // i % 5 sends 0..4 to themselves and 5 to 0, so the sixth prefab reads row 0.
            npc.tableIndex = i % 5;
            // The hp bar is wired before it is assigned. The NPC is wired only after hpBar is set,
            // so Host.Wire keeps the built bar instead of filling that field with a blank.
            npc.hpBar = Host.Wire(new GameObject("HpBar").AddComponent<NpcHpBar>());
            npc.hpBar.transform.parent = go.transform;
            Host.Wire(npc);
            if (i == 5)
                go.AddComponent<NPCBase>();
        });
        // Registers four drop item prefabs, Game/Item0 to Game/Item3, each reading table row i and
        // carrying a collider.
        Manager<DropItemMgr>("Game/Item", 4, (go, i) =>
        {
            go.AddComponent<DropItemCtl>().tableIndex = i;
            go.AddComponent<SphereCollider>();
        });
        // Registers a single bullet prefab, Game/Bullet0. AirplaneCtl.Fire always asks BulletMgr
        // for index 0, which is this prefab.
        Manager<BulletMgr>("Game/Bullet", 1, (go, i) => go.AddComponent<SphereCollider>(), TagMgr.TAG_BULLET);
        Manager<EffectMgr>("Game/Effect", EFFECT_COUNT, (go, i) =>
        {
            go.AddComponent<EffectCtl>().tableIndex = i;
            go.AddComponent<ParticleSystem>();
            go.AddComponent<EffectLookAtCamera>();
            if (i == EFFECT_COUNT - 1)
                go.AddComponent<EffectToPlayer>();
        });
        // Registers three spot prefabs, Game/Spot0 to Game/Spot2. Each is laid out by SpotLayout,
        // using its own number as the layout.
        Manager<SpotMgr>("Game/Spot", 3, (go, i) => SpotLayout(go.AddComponent<SpotCtl>().transform, i), "SpotCtl");

        // The three arrays have the same length, two: one material with its fog and terrain
        // colours per sky.
        Host.RegisterPrefab("SkyBoxMgr", go =>
        {
            SkyBoxMgr sky = go.AddComponent<SkyBoxMgr>();
            sky.Objects = new Material[] { new Material(), new Material() };
            sky.FogColors = new Color[] { Color.white, Color.white };
            sky.TerrainColors = new Color[] { Color.white, Color.white };
        });
        // These paths are loaded back through Prefab(...) in BuildGameUI and assigned to
        // GameUIMgr.
        Host.RegisterPrefab("Game/PopupIngame", go => Host.Wire(go.AddComponent<PopupIngame>()));
        Host.RegisterPrefab("Game/WaitPopup", go => go.AddComponent<WaitPopup>());
        Host.RegisterPrefab("Game/DropItemText", go => Host.Wire(go.AddComponent<DropItemText>()));
    }

    // A manager's prefab whose list points at "<path><i>", and those prefabs.
    static void Manager<T>(string path, int count, Action<GameObject, int> build, string tag = null) where T : ResourceManager<T>
    {
        // The manager prefab is registered under the type's name, e.g. "AirplaneMgr". Its list
        // holds count entries whose paths are path plus index, such as "Game/Fighter0" to
        // "Game/Fighter30".
        Host.RegisterPrefab(typeof(T).Name, go =>
        {
            ResourceInfo[] list = new ResourceInfo[count];
            for (int i = 0; i < count; i++)
                list[i] = new ResourceInfo { path = path + i };
            go.AddComponent<T>().list = list;
        });
        for (int i = 0; i < count; i++)
        {
            // idx copies i so that each lambda keeps its own number. A C# for-loop variable is
            // shared by every iteration, so a lambda capturing i would see count when it runs
            // later.
            int idx = i;
            Host.RegisterPrefab(path + i, go =>
            {
                build(go, idx);
                // The tag is set after build runs, so it overrides any tag build gave. A null tag
                // keeps the object's default tag.
                if (tag != null)
                    go.tag = tag;
            });
        }
    }

    // Start point, NPCs (the trucks 1 and 3 drive off far, so they arrive only after the time
    // limit), move points (drop item 0) and, in layout 0, one NPC that comes after 10 s of play.
    static void SpotLayout(Transform t, int layout)
    {
        // Every layout starts with one type-0 spot, index 0, at the origin.
        AddSpot(t, 0, 0, 0, 0);
        // Lists the NPC spot indices per layout: layout 0 places 0, 0, 1, 4; layout 1 places 2, 2,
        // 3, 4; layout 2 places none.
        int[][] npcs = new int[][] { new[] { 0, 0, 1, 4 }, new[] { 2, 2, 3, 4 }, new int[0] };
        for (int i = 0; i < npcs[layout].Length; i++)
        {
            // NPC spots sit in a row at z = 200 with x = 40 * i - 60. Four NPCs therefore stand at
            // x = -60, -20, 20 and 60.
            Spot s = AddSpot(t, 1, npcs[layout][i], 40 * i - 60, 200);
            // Only indices 1 and 3 get a move target, 2000 units forward of the spot. In both
            // layouts 0 and 1 that is the third NPC, at x = 20.
            if (s.index == 1 || s.index == 3)
            {
                s.movePosition = new GameObject("MoveTo").transform;
                s.movePosition.parent = t;
                s.movePosition.position = s.transform.position + Vector3.forward * 2000;
            }
        }
        // Adds type-3 spots every 100 units along z. Layout 2 gets six, at z = 100 to 600; the
        // other layouts get three, at z = 100 to 300.
        for (int i = 0; i < (layout == 2 ? 6 : 3); i++)
            AddSpot(t, 3, 0, 0, 100 * (i + 1));
        // The late NPC uses index 0 at x = 0, z = 300, the same place as the third move point.
        if (layout == 0)
            AddSpot(t, 1, 0, 0, 300).spawnTime = 10;
    }

    /// <summary>
    /// Puts the spot at ground height (y = 0) under parent. It returns the Spot so callers can set
    /// extra fields such as movePosition or spawnTime.
    /// </summary>
    static Spot AddSpot(Transform parent, int type, int index, float x, float z)
    {
        Spot s = new GameObject("Spot").AddComponent<Spot>();
        s.transform.parent = parent;
        s.transform.position = new Vector3(x, 0, z);
        s.type = type;
        s.index = index;
        return s;
    }

    static void BuildGame()
    {
        Show(New<GameMgr>("GameMgr"));

        // The chase camera finds its target by tag, so its fields stay as saved (not wired).
        GameObject cam = new GameObject("Main Camera");
        // The camera is built with new GameObject rather than New<T>. It is therefore never made
        // inactive and never passed to Show or Host.Wire.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraCtl>();
        cam.AddComponent<CameraMgr>();
        // The follow camera is a separate object at the scene root. Only its offsets and smoothing
        // are set: 10 back, 3 up, smoothing 5.
        ThirdPersonCamera follow = new GameObject("ThirdPersonCamera").AddComponent<ThirdPersonCamera>();
        follow.distanceAway = 10;
        follow.distanceUp = 3;
        follow.smooth = 5;
        Show(New<MSCloudCtl>("MSCloud"));
    }

    static void BuildGameUI()
    {
        // Most objects below hang under GameUIMgr's transform t; the mission-time ones go under
        // InGame.
        GameUIMgr ui = New<GameUIMgr>("GameUIMgr");
        Transform t = ui.transform;
        ui._Popup = Prefab("Game/PopupIngame");
        ui._WaitPopup = Prefab("Game/WaitPopup");
        ui._DropItemText = Prefab("Game/DropItemText");
        Show(New<Map>("Map", t)).mark.SetActive(false);

        // Gets seven labels and three control-mode objects. Unlike the lobby copy, the Keypad,
        // Stick and Tilt objects here are created at the scene root, not under the pad. The pad
        // itself stays active while its _Visible is hidden.
        VirtualPADSetting pad = New<VirtualPADSetting>("VirtualPADSetting", t);
        pad._Label = Many<UILabel>(pad.transform, "Label", 7);
        pad._Type = new GameObject[] { new GameObject("Keypad"), new GameObject("Stick"), new GameObject("Tilt") };
        Show(pad)._Visible.SetActive(false);

        ui.touchScreen = Show(New<TouchScreen>("TouchScreen", t)).gameObject;
        // Filled gives every UILabel[] and GameObject[] field of Tutorial three entries before
        // Show wires the remaining blank fields.
        ui.tutorial = Show(Filled(New<Tutorial>("Tutorial", t))).gameObject;

        // InGame is a plain holder created inactive. The timer, pad, UI camera, mission clear,
        // game text and NPC hp holder are built under it and stay hidden until it is switched on.
        ui.inGame = new GameObject("InGame");
        ui.inGame.SetActive(false);
        ui.inGame.transform.parent = t;
        Transform inGame = ui.inGame.transform;
        MissionTimer timer = New<MissionTimer>("MissionTimer", inGame);
        timer.gameObject.AddComponent<TweenScale>();
        Show(timer);
        VirtualPAD vpad = New<VirtualPAD>("VirtualPAD", inGame);
        // The UI camera: orthographic, one world unit a pixel.
        vpad._Camera = Show(New<Camera>("UICamera", inGame));
        vpad._Camera.orthographic = true;
        // Half the screen height makes the view span Screen.height units top to bottom; a
        // 720-pixel screen gives size 360.
        vpad._Camera.orthographicSize = Screen.height / 2;
        vpad._VirtualPAD = new GameObject("Pad").transform;
        vpad._VirtualPAD.parent = vpad.transform;
        vpad._VirtualPADFront = Show(New<UISprite>("Front", vpad._VirtualPAD));
        // The stick's radius in pixels, set before Show like every other field here.
        vpad._Radius = 50;
        Show(vpad);
        Show(New<MissionClear>("MissionClear", inGame));
        Show(New<GameText>("GameText", inGame));
        ui.npcHP = new GameObject("NpcHP");
        ui.npcHP.transform.parent = inGame;

        // TouchMe, Pause, ChooseReward and Landing are wired but left inactive through Show(...,
        // false).
        ui.inGame_touchMe = Show(New<TouchMe>("TouchMe", t), false).gameObject;
        Pause pause = New<Pause>("Pause", t);
        // Advertise and ItemButton are children of the pause panel but are stored on GameUIMgr.
        ui.advertise = new GameObject("Advertise");
        ui.advertise.transform.parent = pause.transform;
        ui.itmeBtn = new GameObject("ItemButton");
        ui.itmeBtn.transform.parent = pause.transform;
        ui.pause = Show(pause, false).gameObject;
        ui.chooseReward = BuildChooseReward(t);
        ui.landing = Show(New<Landing>("Landing", t), false).gameObject;
        // GameUIMgr is shown last, after every field it holds has been assigned.
        Show(ui);
    }

    /// <summary>
    /// Builds ITEM_COUNT reward boxes tagged RewardItem, each with a mesh, a collider and a hidden
    /// particle effect. The boxes and effects arrays are written by index, so they must already
    /// have ITEM_COUNT slots when ChooseReward is added.
    /// </summary>
    static GameObject BuildChooseReward(Transform parent)
    {
        ChooseReward reward = New<ChooseReward>("ChooseReward", parent);
        Transform t = reward.transform;
        for (int i = 0; i < ChooseReward.ITEM_COUNT; i++)
        {
            GameObject box = new GameObject("BOOTY_" + i);
            box.tag = "RewardItem";
            box.transform.parent = t;
            box.AddComponent<MeshRenderer>();
            box.AddComponent<SphereCollider>();
            reward.boxes[i] = box;
            reward.effects[i] = new GameObject("Effect" + i).AddComponent<ParticleSystem>();
            reward.effects[i].transform.parent = t;
            reward.effects[i].gameObject.SetActive(false);
        }
        // Each box gets one item sprite and one name label, named Item0.. and ItemName0...
        reward.items = Many<UISprite>(t, "Item", ChooseReward.ITEM_COUNT);
        reward.itemNames = Many<UILabel>(t, "ItemName", ChooseReward.ITEM_COUNT);
        // The reward is shown, still inactive, before mask is used. That way Host.Wire has filled
        // mask if it was left null.
        Show(reward, false);
        // Makes the mask swing horizontally between x = -1 and 1, at a speed between 1 and 2.
        MovePingPong move = reward.mask.AddComponent<MovePingPong>();
        move.minX = -1;
        move.maxX = 1;
        move.minSpeed = 1;
        move.maxSpeed = 2;
        return reward.gameObject;
    }

    // Every UILabel[] and GameObject[] field of the tutorial gets one entry per control mode.
    static T Filled<T>(T c) where T : Component
    {
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(UILabel[]))
                f.SetValue(c, Many<UILabel>(c.transform, f.Name, 3));
            else if (f.FieldType == typeof(GameObject[]))
            {
                GameObject[] a = new GameObject[3];
                for (int i = 0; i < a.Length; i++)
                {
                    a[i] = new GameObject(f.Name + i);
                    a[i].transform.parent = c.transform;
                }
                f.SetValue(c, a);
            }
        }
        return c;
    }
}
