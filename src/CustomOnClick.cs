/*
 * Shows one custom mission card (title, difficulty stars, clear reward in M or G, and access fee)
 * from the mission table, and starts that mission. MissionStart needs a balance above the fee. It
 * deducts the fee locally and opens a wait popup in state CustomMissionStart. When online, it
 * sends the user document to App42 storage and keeps the response in callBackInsert, which
 * LateUpdate polls each frame. When offline, it finishes at once. MissionStartResult then sets
 * isCustomMission, saves, closes the popup and loads LoadingUIScene with the game scene as target.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using AssemblyCSharp;

public class CustomOnClick : MonoBehaviour
{
    /// <summary>
    /// Set true when a custom start finishes; LateUpdate clears it once no custom start is pending
    /// and the loading target is not the game scene.
    /// </summary>
    public static bool isCustomMission = false;
    public int missionIdx;
    public UILabel title;
    public UISprite[] stars;
    public UISprite img_icon;

    public UILabel AccessFee_M;
    public UILabel Mission_Start;

    public UILabel ClearRewardM1;
    public UILabel ClearRewardG1;
    public UISprite iconM;
    public UISprite iconG;

    public string starSpriteName = "CM_img_diff_star";

    ServiceAPI sp;
    StorageService storageService;

    /// <summary>
    /// Non-null only while the storage update is in flight; it is cleared before MissionStartResult
    /// runs, so the result is handled once.
    /// </summary>
    StorageResponseInsert callBackInsert;

    /// <summary>
    /// Fee cached by SetCustom, which LateUpdate reruns every third frame; MissionStart compares
    /// against it and deducts it.
    /// </summary>
    int accessFee_M;

    public void SetTitle(string s)
    {
        title.text = s;
    }

    public void SetStar(int cnt)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            // Example: cnt 2 with five star sprites lights stars 0 and 1 and gives the other three
            // the default sprite.
            stars[i].spriteName = i < cnt ? starSpriteName : "CM_img_diff_stardefault";
        }
    }

    public void SetCustom(int midx)
    {
        SetTitle(TableMgr.MissionText_MissTitle(TableMgr.mission[midx].Mission_Text));
        SetStar(TableMgr.mission[midx].DifficultyLevel);
        // Only one reward shows: M when ClearRewardM1 is positive, otherwise G, even when G is
        // zero.
        if (TableMgr.mission[midx].ClearRewardM1 > 0)
        {
            ClearRewardM1.enabled = true;
            ClearRewardM1.text = TableMgr.mission[midx].ClearRewardM1.ToString("n0");
            iconM.enabled = true;
            iconG.enabled = false;
            ClearRewardG1.enabled = false;
        }
        else
        {
            ClearRewardG1.enabled = true;
            ClearRewardG1.text = TableMgr.mission[midx].ClearRewardG1.ToString("n0");
            iconM.enabled = false;
            iconG.enabled = true;
            ClearRewardM1.enabled = false;
        }

        accessFee_M = TableMgr.mission[midx].AccessFee_M;
        // The fee is shown negated, so a fee of 1500 reads -1,500 with n0 grouping.
        AccessFee_M.text = (-accessFee_M).ToString("n0");
        Mission_Start.text = TableMgr.Text_UIGetText(21);
    }

    void OnClick()
    {
    }

    public void MissionStart()
    {
        TableMgr.LastSelMission = -1;
        MissionInfoCtl.mSelectIdx = 0;
        // Custom missions always use slot 0, so EpisodeCtl.CurrentMissionIdx resolves to this
        // card's mission plus the chosen difficulty.
        EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = missionIdx;
        if (EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] > -1)
        {
            // The balance must be strictly greater than the fee; an equal balance gets popup 1
            // instead.
            if (((int)accessFee_M) < Constant.Instance.userM)
            {
                TagMgr.MainUIMgr.CreateWaitPopup();
                // The state is set before any result can arrive, because MissionStartResult only
                // loads the scene for CustomMissionStart.
                WaitPopup.state = WaitPopup.STATE.CustomMissionStart;

                // The deduction happens before the upload, so the user string built next already
                // holds the reduced balance.
                Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM- (int)accessFee_M, Constant.Instance.userGold);
                Constant.Instance.CheckConnect();
                if (Constant.Instance.isConnect)
                {
                    sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
                    storageService = sp.BuildStorageService();
                    // Assigning the new response object to callBackInsert is what starts the
                    // polling in LateUpdate.
                    storageService.UpdateDocumentByKeyValue(Constant.Instance.dbName, Constant.Instance.USER_COLLECTION,
                        Constant.Instance.userNameKey, Constant.Instance.userName, Constant.Instance.GetUserStr(), callBackInsert = new StorageResponseInsert());
                }
                else
                {
                    MissionStartResult();
                }
            }
            else
            {
                TagMgr.MainUIMgr.CreatePopup(1);
            }
        }
    }

    void MissionStartResult()
    {
        isCustomMission = true;
        TableMgr.SaveForEncrypt(true);

        // Pops and destroys the wait popup that MissionStart created.
        Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
        switch (WaitPopup.state)
        {
            case WaitPopup.STATE.CustomMissionStart:
                LoadingMgr.sceneName = LoadingMgr.SCENE_GAME;
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingUIScene");
                // isCustomMission stays true after this, because sceneName is now SCENE_GAME.
                WaitPopup.state = WaitPopup.STATE.None;
                break;
        }
    }

    void LateUpdate()
    {
        // Clears the custom flag whenever no custom start is pending or loading, so only a start in
        // progress keeps it true.
        if (WaitPopup.state != WaitPopup.STATE.CustomMissionStart && LoadingMgr.sceneName != LoadingMgr.SCENE_GAME)
        {
            isCustomMission = false;
        }

        // Refreshes the card from the tables every third frame, so the texts follow table changes.
        if (Time.frameCount % 3 == 0)
        {
            SetCustom(missionIdx);
        }
        if (callBackInsert != null)
        {
            // Success and any error code both finish the start; only the waiting code keeps
            // polling.
            if (Constant.STATUS_SUCCESS == callBackInsert.getAppErrorCode())
            {
                callBackInsert = null;
                MissionStartResult();
            }
            else if (Constant.STATUS_WAITING == callBackInsert.getAppErrorCode())
            {

            }
            else
            {
                callBackInsert = null;
                MissionStartResult();
            }
        }
    }
}
