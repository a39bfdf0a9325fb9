/*
 * Drives one episode button. Each frame it reads the save byte for epIndex from the fighter
 * group's save array, picks a medal or lock, and shows the episode name. Clicking an unlocked
 * episode resets the difficulty, selects the episode, rebuilds its mission list and opens mission
 * info.
 */
using UnityEngine;
using AssemblyCSharp;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class EpisodeOnClick : MonoBehaviour {
    public int epIndex;
    public UILabel LabelClear;
    public UILabel LabelName;
    public UISprite medal_s;
    public GameObject img_lock;

    string MD_img_medal01 = "MD_img_medal01";
    string MD_img_medal02 = "MD_img_medal02";
    string MD_img_medal03 = "MD_img_medal03";
    /// <summary>
    /// Save state: 0 shows the lock; 1, 2 and 3 show medal 03, 02 and 01; higher values unlock
    /// without a medal.
    /// </summary>
    byte state = 0;
    void Start()
    {
        LabelClear.enabled = false;
    }

    void SetEpisode()
    {
        int group = EpisodeCtl.GetGroup();
        // Group 1 reads saveData1; any other group reads saveData2.
        if(group == 1)
            state = Constant.Instance.saveData1[epIndex];
        else
            state = Constant.Instance.saveData2[epIndex];

        if(state == 3)
        {
            medal_s.spriteName = MD_img_medal01;
            medal_s.enabled = true;
        }
        else if (state == 2)
        {
            medal_s.spriteName = MD_img_medal02;
            medal_s.enabled = true;
        }
        else if (state == 1)
        {
            medal_s.spriteName = MD_img_medal03;
            medal_s.enabled = true;
        }
        else
        {
            medal_s.enabled = false;
        }

        if (state == 0)
        {
            img_lock.SetActive(true);
        }
        else
        {
            img_lock.SetActive(false);
        }


        int id = EpisodeCtl.GetEpisodeIndex(epIndex);
        LabelName.text = TableMgr.EpisodeGetText(id);
    }

    void LateUpdate ()
    {
        SetEpisode();
    }
	
    void OnClick()
    {
        // state comes from the last LateUpdate, so a locked episode ignores clicks.
        if (state == 0)
            return;

        // Difficulty and selectIdx must be set first, because SetMissionUpdate reads selectIdx and
        // then refreshes mission info.
        DifficultyBtn.DifficultyLevel = 0;
        EpisodeCtl.selectIdx = epIndex;
        EpisodeCtl.SetMissionUpdate();
        TagMgr.MainUIMgr.MissionEp_GoMissionInfo();


    }

}
