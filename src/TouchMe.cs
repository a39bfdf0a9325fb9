/*
 * Sets the touch-me label text and hides the mission-complete object once it has been active for
 * MissioncompleteDeleteTime seconds in total.
 */
using UnityEngine;

public class TouchMe : MonoBehaviour {

    public UILabel label;
    public GameObject Missioncomplete;

    public float MissioncompleteDeleteTime = 3.0f;

	void Start () {
        label.text = TableMgr.Text_UIGetText(94);
    }

    void LateUpdate () {
        if(Missioncomplete.activeSelf) {
            MissioncompleteDeleteTime -= Time.deltaTime;
            if(MissioncompleteDeleteTime < 0) {
                Missioncomplete.SetActive(false);
            }
        }
    }
}
