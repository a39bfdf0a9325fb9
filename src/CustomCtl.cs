/*
 * Builds the custom mission list for the episode of the selected fighter's group: group 2 maps to
 * episode 1, and any other group maps to episode 0. Init collects the mission table rows of that
 * episode, reuses or creates one row object per mission, and hides the leftover rows. The
 * component registers itself on TagMgr so other code can call Init again. The list is rebuilt only
 * when the group changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomCtl : MonoBehaviour {

    [HideInInspector]
    public List<GameObject> objs = new List<GameObject>();

    public UILabel title;
    public UILabel level;
    public UILabel missionRe;

    public GameObject mission_01;
    public GameObject mission_02;

    public float posY = 173;
    public float Height = 92;

    public List<int> idxs;
    /// <summary>
    /// Starts at -1, so the first Init builds the list unless the fighter's group is itself -1.
    /// </summary>
    private int selectGroup = -1;

	void Awake() {
		TagMgr.CustomCtl = this;
	}

    void Start() {
        TagMgr.CustomCtl = this;
        Init();
    }

    public void Init() {
        int group = TableMgr.fighter[TagMgr.MainPivot.GetTableIdx()].Group;
        if (selectGroup != group) {
            selectGroup = group;
            int episode = 0;
            if (selectGroup == 2) {
                episode = 1;
            }
            else {
                episode = 0;
            }
            for (int i = 0; i < idxs.Count; i++) {
                idxs.RemoveAt(i);
            }
            idxs = new List<int>();
            for (int i = 0; i < TableMgr.mission.Count; i++) {
				if(TableMgr.mission[i].EpisodeNo == episode) {
					idxs.Add(i);
				}
			}

            // Rows already made are reused and missing ones are made; rows past the new episode's
            // missions are hidden.
            for (int i = 0; i < idxs.Count; i++) {
                if (i >= objs.Count) {
                    // Rows alternate between the two prefabs by index, with even rows from
                    // mission_01, and each row sits Height below the previous one; e.g. posY 173
                    // and Height 92 put row 2 at y = 173 - 184 = -11.
                    if(i % 2 == 0) {
                        objs.Add(Instantiate(mission_01, Vector3.zero, Quaternion.identity) as GameObject);
                        objs[i].transform.parent = transform;
                        objs[i].transform.localScale = Vector3.one;
                        objs[i].transform.localPosition = new Vector3(0, posY - i * (Height), 0);
                    } else {
                        objs.Add(Instantiate(mission_02, Vector3.zero, Quaternion.identity) as GameObject);
                        objs[i].transform.parent = transform;
                        objs[i].transform.localScale = Vector3.one;
                        objs[i].transform.localPosition = new Vector3(0, posY - i * (Height), 0);
                    }
                }
                objs[i].SetActive(true);
                CustomOnClick setting = objs[i].GetComponent<CustomOnClick>();
                // missionIdx is an index into TableMgr.mission, taken from idxs.
                setting.missionIdx = idxs[i];
                setting.SetCustom(setting.missionIdx);
                if (Debug.isDebugBuild) Debug.Log("CUSTOM IDX : " + idxs[i]);
            }
            for (int i = idxs.Count; i < objs.Count; i++) {
                objs[i].SetActive(false);
            }
            
            title.text = TableMgr.Text_UIGetText(95);
            level.text = TableMgr.Text_UIGetText(96);
            missionRe.text = TableMgr.Text_UIGetText(20);
        }
    }
}
