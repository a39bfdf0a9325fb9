/*
 * Maps the selected episode slot and the fighter's group to episode table rows, and collects that
 * episode's difficulty-0 missions into the static missionIdx array. SetMissionUpdate resets the
 * array to -1, fills it in table order and asks MissionInfoCtl to refresh. CurrentMissionIdx adds
 * the chosen difficulty to the selected slot's base row.
 */
using UnityEngine;
using AssemblyCSharp;

public class EpisodeCtl : MonoBehaviour {

    public GameObject[] episodes;

    public static int selectIdx = 0;

    public static int[] missionIdx = new int[100];

    public static int GetGroupToEpiIdx()
    {
        int group = GetGroup();
        int val = 0;
        if(group == 2)
        {
            // Group 2 offsets episode rows by 4; any other group gives 0.
            val = 4;
        }

        return val;
    }

    public static int GetEpisodeIndex()
    {
        return GetEpisodeIndex(selectIdx);
    }

    public static int GetEpisodeIndex(int index)
    {
        int group = GetGroup();
        switch(index)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                {
                    // Slots 0-3 give rows 0-3 for group 1 and rows 4-7 for group 2. Slot 4 and
                    // above use index+5+group, so slot 4 gives row 10 in group 1 and row 11 in
                    // group 2.
                    return index + 4 * (group - 1);
                }

            default:
                {
                    return index + 5 + group;
                }
        }

    }

    public static int GetGroup()
    {
        return TableMgr.fighter[TagMgr.MainPivot.GetTableIdx()].Group;
    }

    public static int CurrentMissionIdx()
    {
        // Example: base row 12 at difficulty 2 gives row 14. The result is clamped to the last
        // mission row.
        int val = missionIdx[MissionInfoCtl.mSelectIdx] + DifficultyBtn.DifficultyLevel;
        if(val > TableMgr.mission.Count-1)
        {
            val = TableMgr.mission.Count-1;
        }
        // The tutorial replaces the result with row 180 for user group 1 and row 181 for any other
        // group, using the user's group rather than GetGroup.
        if(MainUIMgr.isTutorial)
        {
            int group = Constant.Instance.userGroup;
            if(group == 1)
            {
                val = 180;
            }
            else
            {
                val = 181;

            }
        }
       
        return val;
    }

    public static void SetMissionUpdate()
    {
        MissionInfoCtl.mSelectIdx = 0;
        for(int i = 0; i < missionIdx.Length; ++i)
        {
            // -1 marks an empty slot; CustomOnClick.MissionStart skips negative entries.
            missionIdx[i] = -1;
        }
        int mNum = 0;
        for (int i = 0; i < TableMgr.mission.Count; i++)
        {
            if (TableMgr.episode[GetEpisodeIndex()].EpisodeNo == TableMgr.mission[i].EpisodeNo)
            {
                if(Debug.isDebugBuild)
                {
                    Debug.Log(" EpiSodeNo : " + TableMgr.episode[selectIdx + GetGroupToEpiIdx()].EpisodeNo);
                    Debug.Log(" EpiSodeNo1: " + TableMgr.mission[i].EpisodeNo);
                }

                // Only difficulty-0 rows are stored, at most 100 of them. Harder levels are
                // reached by the offset in CurrentMissionIdx.
                if (TableMgr.mission[i].DifficultyLevel == 0)
                {
                    missionIdx[mNum++] = i;
                    if (missionIdx[mNum - 1] != -1)
                    {
                        // mission_text is indexed by mission row, so rows past its count only log
                        // an error.
                        if (missionIdx[mNum - 1] < TableMgr.mission_text.Count)
                        {
                            Debug.Log(missionIdx[mNum - 1] + "  " + TableMgr.mission_text[missionIdx[mNum - 1]].MissOrder_Korean);
                            Debug.Log("TEX IDX : " + missionIdx[mNum - 1]);
                        }
                        else
                            Debug.Log(missionIdx[mNum - 1] + "  Error MissOrder_Korean");
                    }
                }
            }
        }
        if(Debug.isDebugBuild)
        {
            Debug.Log("TagMgr.MissionInfoCtl : " + TagMgr.MissionInfoCtl);
            Debug.Log("mNum : " + mNum);
        }
        // The refresh is skipped when MissionInfoCtl does not exist yet.
        if(TagMgr.MissionInfoCtl != null)
            TagMgr.MissionInfoCtl.UpdateMission();


    }
}
