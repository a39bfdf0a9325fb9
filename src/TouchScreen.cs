/*
 * Runs the start screen before play. TouchScreen_CountStart hides the touch prompt and starts a
 * one-second real-time countdown. Update then ends the countdown and either starts the game or, in
 * the tutorial, shows the tutorial UI. The setting label follows the current virtual pad mode each
 * frame.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour {

    public GameObject bg;
    public GameObject touchScreen;
    public GameObject gyro_setting;

    public GameObject count3;
    public GameObject count2;
    public GameObject count1;
    public GameObject countStart;
    public UILabel settingLable;


    private float startTime;
    private bool isStart;
    private string aniName = CameraCtl.ANI_START4;

    void Update() {
        switch (TableMgr.virtualPAD) {
            case 0:
            case 1:
                settingLable.text = TableMgr.Text_UIGetText(112);
                break;
            case 2:
                settingLable.text = TableMgr.Text_UIGetText(183);
                break;
        }
        if (isStart) {
            countStart.SetActive(true);

            // Real time is used so the wait still ends even if the time scale is zero.
            if (countStart.activeSelf && startTime < Time.realtimeSinceStartup) {
                countStart.SetActive(false);
                gameObject.SetActive(false);
                switch (TableMgr.virtualPAD) {
                    case 0:
                    case 1:
                        // Modes 0 and 1 call InitAcceleration before play; mode 2 does not.
                        TagMgr.AirplaneCtl.InitAcceleration();
                        break;
                    case 2:
                        break;
                }
                // In the tutorial the time scale is left as it is; Tutorial.TouchTutorial sets it
                // to 1 when the first tip is touched.
                if (MainUIMgr.isTutorial) {
                    TagMgr.GameUIMgr.touchScreen.SetActive(false);
                    TagMgr.GameUIMgr.inGame.SetActive(true);
                    TagMgr.GameUIMgr.tutorial.SetActive(true);
                }
                else {
                    TagMgr.GameUIMgr.TouchScreen_GameStar();
                    Time.timeScale = 1;
                }
            }
        }
    }

    public void TouchScreen_CountStart() {
        if (Debug.isDebugBuild) Debug.Log("TouchScreen_CountStart()");
        // Ignores repeated presses, so the countdown starts only once.
        if (!isStart) {
            Time.timeScale = 1;
            touchScreen.SetActive(false);
            gyro_setting.SetActive(false);
            startTime = Time.realtimeSinceStartup + 1;
            isStart = true;
        }
    }
}
