/*
 * Counts down the current mission's time limit, which is held on TagMgr.SpotCtl, and shows it as
 * minutes and seconds. Under a minute, the label takes the warning colour and the scale tween
 * runs. At zero it asks NPCMgr to check results, decides success, and sends the game UI to the
 * landing sequence. Missions without a positive limit hide the timer.
 */
using UnityEngine;

public class MissionTimer : MonoBehaviour {

    public UILabel label;
    public Color color;

    private TweenScale tween;
    private Color colorBackup;

	void Start () {
        TagMgr.MissionTimer = this;

        tween = gameObject.GetComponent<TweenScale>();
        tween.enabled = false;

        int idx = EpisodeCtl.CurrentMissionIdx();
        TagMgr.SpotCtl.LimitedTime = TableMgr.mission[idx].LimitedTime;
        if (TagMgr.SpotCtl.LimitedTime > 0) {
            Init();
            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
        colorBackup = label.color;
        transform.localScale = Vector3.one;
    }

    public void Init()
    {
        // Total minutes and seconds, as LateUpdate shows them, e.g. 125.7 gives "02 : 05".
        label.text = ((int)(TagMgr.SpotCtl.LimitedTime / 60)).ToString("00") + " : " + ((int)(TagMgr.SpotCtl.LimitedTime % 60)).ToString("00");
    }

	void LateUpdate () {
        if (TagMgr.GameMgr.isPause) {
            return;
        }
        // If the time rises back to 60 or more, the saved colour and normal scale are restored and
        // the tween stops.
        if (TagMgr.SpotCtl.LimitedTime < 60) {
            tween.enabled = true;
            label.color = color;
        } else if (tween.enabled) {
            label.color = colorBackup;
            transform.localScale = Vector3.one;
            tween.enabled = false;
        }
        if(TagMgr.SpotCtl.LimitedTime > 0) {
            TagMgr.SpotCtl.LimitedTime -= Time.deltaTime;
            label.text = ((int)(TagMgr.SpotCtl.LimitedTime / 60)).ToString("00") + " : " + ((int)(TagMgr.SpotCtl.LimitedTime % 60)).ToString("00");
            // Runs once: after this frame the time is no longer positive, so the outer check skips
            // the whole block.
            if (TagMgr.SpotCtl.LimitedTime <= 0) {
                TagMgr.NPCMgr.CheckResult();
                // Success when protection is the only active goal, or when the touch-me prompt is
                // already showing.
                if (
                    ( 
                        TagMgr.NPCMgr.Protect_OnOff &&
                        !TagMgr.NPCMgr.Move_OnOff &&
                        !TagMgr.NPCMgr.Kill_OnOff &&
                        !TagMgr.NPCMgr.Score_OnOff 
                    )
                    || TagMgr.GameUIMgr.inGame_touchMe.activeSelf
                ) {
                    Landing.isComplete = true;
                } else {
                    Landing.isComplete = false;
                }
                TagMgr.GameUIMgr.isResult = true;
                TagMgr.GameUIMgr.InGame_GoLanding();
            }
        }
    }
}
