/*
 * Copies texts from the UI text table into the episode screen labels every frame, so any change to
 * those texts shows at once.
 */
using UnityEngine;

public class Episode : MonoBehaviour
{
    public UILabel episodeLable;

    public UILabel episodeSelectLable;

    public UILabel customMissionsLable;

    //무료 골드 받기
    public UILabel getFreeGoldLable;

	void LateUpdate () {
        episodeLable.text = TableMgr.Text_UIGetText(10);
        episodeSelectLable.text = TableMgr.Text_UIGetText(11);
        customMissionsLable.text = TableMgr.Text_UIGetText(22);

        getFreeGoldLable.text = TableMgr.Text_UIGetText(17);
    }

}
