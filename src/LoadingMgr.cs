/*
 * Loads the data tables, creates each shared manager that TagMgr does not already hold, then
 * asynchronously loads the scene named by the static sceneName. The object survives scene loads
 * and registers itself on TagMgr. To choose the target, set sceneName before this scene starts; it
 * defaults to the game scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingMgr : MonoBehaviour {
    public static string SCENE_GAME = "GameScene";
    public static string SCENE_MENU = "MainUIScene";
    public static string SCENE_LOGO = "LoginUIScene";

    public static string SCENE_C_TUTORIAL = "GameScene_C_Tutorial";
    public static string SCENE_A_TUTORIAL = "GameScene_A_Tutorial";

    public static string sceneName = SCENE_GAME;

    public Transform loadingBar;
    public GameObject mark_icon;

    void Start() {
        // Time scale is reset so that the frame waits and the next scene do not start with a
        // stopped clock.
        Time.timeScale = 1;
        DontDestroyOnLoad(gameObject);

        TagMgr.LoadingMgr = this;
        StartCoroutine(Load());
    }

    IEnumerator Load() {
        TableMgr.LoadAll();

        // Pairs of end-of-frame waits between steps spread the loading work over several frames.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        TableMgr.LoadForDecrypt(false);

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        // Managers already registered on TagMgr are kept, so re-entering this scene does not
        // create duplicates.
        if (TagMgr.SoundMgr == null) {
            yield return StartCoroutine(SingletonGO2<SoundMgr>.LoadManager(true));
        }

        yield return new WaitForEndOfFrame();

        if (TagMgr.SkyBoxMgr == null) {
            yield return StartCoroutine(SingletonGO<SkyBoxMgr>.LoadManager());
        }

        yield return new WaitForEndOfFrame();

        if (TagMgr.AirplaneMgr == null) {
            yield return StartCoroutine(SingletonGO2<AirplaneMgr>.LoadManager(true));
        }

        yield return new WaitForEndOfFrame();

        if (TagMgr.EtcMgr == null) {
            yield return StartCoroutine(SingletonGO2<EtcMgr>.LoadManager(true));
        }

        yield return new WaitForEndOfFrame();

        if (TagMgr.EffectMgr == null) {
            yield return StartCoroutine(SingletonGO2<EffectMgr>.LoadManager(true));
        }

        yield return new WaitForEndOfFrame();

        if (TagMgr.DropItemMgr == null) {
            yield return StartCoroutine(SingletonGO2<DropItemMgr>.LoadManager(true));
        }

        yield return new WaitForEndOfFrame();

        if (TagMgr.BulletMgr == null) {
            yield return StartCoroutine(SingletonGO2<BulletMgr>.LoadManager(true));
        }

        yield return new WaitForEndOfFrame();

        // NetworkMgr is built directly rather than through the singleton loaders. Its server
        // address comes from an environment variable, with a fixed local fallback when that
        // variable is unset.
        if (TagMgr.NetworkMgr == null) {
            GameObject _G = new GameObject();
            _G.AddComponent<NetworkMgr>();
            _G.name = "NetworkMgr";
            TagMgr.NetworkMgr = _G.GetComponent<NetworkMgr>();
            TagMgr.NetworkMgr._Url = System.Environment.GetEnvironmentVariable("VERIFY_SERVER_URL") ?? "http://127.0.0.1:8199/VerifyServer/Google201406.aspx";
        }

        yield return new WaitForEndOfFrame();

        // Yields every frame until the target scene has fully loaded.
        AsyncOperation async = Application.LoadLevelAsync(sceneName);
        while (!async.isDone) {
            yield return true;
        }
    }
}
