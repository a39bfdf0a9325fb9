/*
 * Rewrites the custom mission panel's labels from the text table every frame, so they pick up any
 * change in the table without an explicit refresh.
 */
using UnityEngine;

public class CustomMission : MonoBehaviour {

    public UILabel customMissionLable;
    public UILabel typeLable;
    public UILabel titleLable;
    public UILabel difficultyLable;
    public UILabel missionRewardLable;

    void LateUpdate() {
        customMissionLable.text = TableMgr.Text_UIGetText(22);
        if (typeLable != null) // 잠김일 때 NULL
        typeLable.text = TableMgr.Text_UIGetText(107);
        titleLable.text = TableMgr.Text_UIGetText(95);
        difficultyLable.text = TableMgr.Text_UIGetText(96);
        missionRewardLable.text = TableMgr.Text_UIGetText(20);
    }
}
