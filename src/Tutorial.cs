/*
 * Drives the in-game tutorial. Start fills every tip label from the text table, shows only the
 * first tip for the current virtual pad mode, and hides the whole object. Each per-mode array is
 * indexed by TableMgr.virtualPAD, so it needs an entry for every mode value. After TouchTutorial
 * starts play, LateUpdate steps a small state machine. It freezes time under a tip when NPCMgr's
 * Move_SucConditionCur reaches 1 and again at 5, then moves through the later tips on each tap
 * before restoring time and hiding itself.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
    public UILabel[] textIdx98;

    public UILabel[] textIdx99;
    public UILabel[] textIdx83;
    public UILabel[] textIdx101;
    public UILabel[] textIdx117;
    public UILabel textIdx118;
    public UILabel[] textIdx159;
    public UILabel[] textIdx160;
    public UILabel[] textIdx88;
    public UILabel[] textIdx92;
    public UILabel[] textIdx161;
    public UILabel[] text;

    public GameObject[] tutorial_tip01;
    public GameObject[] tutorial_tip02;
    public GameObject[] tutorial_tip03;
    public GameObject[] tutorial_tip03_1;
    public GameObject tutorial_tip04;

    /// <summary>
    /// 0 waits for the first touch, 1 and 2 wait on Move_SucConditionCur, 3 to 5 wait for taps, and
    /// 6 is finished.
    /// </summary>
    private int tutorial_state;

	void Start () {
        textIdx98[0].text = TableMgr.Text_UIGetText(98);
        textIdx98[1].text = TableMgr.Text_UIGetText(98);
        textIdx98[2].text = TableMgr.Text_UIGetText(98);

        textIdx99[0].text = TableMgr.Text_UIGetText(99);
        // The second entry uses text 174 in place of 99, unlike the other two.
        textIdx99[1].text = TableMgr.Text_UIGetText(174);
        textIdx99[2].text = TableMgr.Text_UIGetText(99);

        textIdx83[0].text = TableMgr.Text_UIGetText(83);
        textIdx101[0].text = TableMgr.Text_UIGetText(101);
        textIdx117[0].text = TableMgr.Text_UIGetText(117);

        textIdx83[1].text = TableMgr.Text_UIGetText(83);
        textIdx101[1].text = TableMgr.Text_UIGetText(101);
        textIdx117[1].text = TableMgr.Text_UIGetText(117);

        textIdx83[2].text = TableMgr.Text_UIGetText(83);
        textIdx101[2].text = TableMgr.Text_UIGetText(101);
        textIdx117[2].text = TableMgr.Text_UIGetText(117);

        textIdx118.text = TableMgr.Text_UIGetText(118);

        textIdx159[0].text = TableMgr.Text_UIGetText(159);
        textIdx160[0].text = TableMgr.Text_UIGetText(160);

        textIdx159[1].text = TableMgr.Text_UIGetText(159);
        textIdx160[1].text = TableMgr.Text_UIGetText(160);

        textIdx159[2].text = TableMgr.Text_UIGetText(159);
        textIdx160[2].text = TableMgr.Text_UIGetText(160);

        textIdx88[0].text = TableMgr.Text_UIGetText(88);
        textIdx92[0].text = TableMgr.Text_UIGetText(92);
        textIdx161[0].text = TableMgr.Text_UIGetText(161);

        textIdx88[1].text = TableMgr.Text_UIGetText(88);
        textIdx92[1].text = TableMgr.Text_UIGetText(92);
        textIdx161[1].text = TableMgr.Text_UIGetText(161);

        textIdx88[2].text = TableMgr.Text_UIGetText(88);
        textIdx92[2].text = TableMgr.Text_UIGetText(92);
        textIdx161[2].text = TableMgr.Text_UIGetText(161);

        text[0].text = string.Format("{0} / {1} / {2} / {3}", TableMgr.Text_UIGetText(162), TableMgr.Text_UIGetText(49), TableMgr.Text_UIGetText(108), TableMgr.Text_UIGetText(173));
        text[1].text = string.Format("{0} / {1} / {2} / {3}", TableMgr.Text_UIGetText(162), TableMgr.Text_UIGetText(49), TableMgr.Text_UIGetText(108), TableMgr.Text_UIGetText(173));
        text[2].text = string.Format("{0} / {1} / {2} / {3}", TableMgr.Text_UIGetText(162), TableMgr.Text_UIGetText(49), TableMgr.Text_UIGetText(108), TableMgr.Text_UIGetText(173));

        // Only the first tip is shown, and the game object is then hidden until other code
        // activates it.
        tutorial_tip01[TableMgr.virtualPAD].SetActive(true);
        tutorial_tip02[TableMgr.virtualPAD].SetActive(false);
        tutorial_tip03[TableMgr.virtualPAD].SetActive(false);
        tutorial_tip03_1[TableMgr.virtualPAD].SetActive(false);
        tutorial_tip04.SetActive(false);

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// True while any tip is showing; the first tip counts only when MainUIMgr.isTutorial is set.
    /// </summary>
    public bool isTutorialActive() {
        return  (MainUIMgr.isTutorial && tutorial_tip01[TableMgr.virtualPAD].activeSelf == true)
                ||
                (tutorial_tip02[TableMgr.virtualPAD].activeSelf == true ) ||
                (tutorial_tip03[TableMgr.virtualPAD].activeSelf == true ) ||
                (tutorial_tip03_1[TableMgr.virtualPAD].activeSelf == true ) ||
                (tutorial_tip04.activeSelf == true);
    }

    public void LateUpdate() {
        if (tutorial_state == 1) {
            // Waits until Move_SucConditionCur reaches 1, then freezes time under the second tip.
            if (TagMgr.NPCMgr.Move_SucConditionCur == 1)
            {
                tutorial_tip02[TableMgr.virtualPAD].SetActive(true);
                Time.timeScale = 0;
                tutorial_state = 2;
            }
        }
        else if (tutorial_state == 2) {
            // A tap hides the second tip and resumes time, but the state stays 2 until the counter
            // reaches 5.
            if (tutorial_tip02[TableMgr.virtualPAD].activeSelf == true && Input.GetMouseButtonDown(0)) {
                tutorial_tip02[TableMgr.virtualPAD].SetActive(false);
                Time.timeScale = 1;
            }
            // Reaching 5 shows the third tip and freezes time, even if the second tip was never
            // closed.
            if (TagMgr.NPCMgr.Move_SucConditionCur == 5)
            {
                tutorial_tip03[TableMgr.virtualPAD].SetActive(true);
                Time.timeScale = 0;
                tutorial_state = 3;
            }
        }
        else if (tutorial_state == 3) {
            // States 3 and 4 move to the next tip on each tap while time stays frozen.
            if (Input.GetMouseButtonDown(0)) {
                tutorial_tip03[TableMgr.virtualPAD].SetActive(false);
                tutorial_tip03_1[TableMgr.virtualPAD].SetActive(true);
                tutorial_state = 4;
            }
        }
        else if (tutorial_state == 4) {
            if (Input.GetMouseButtonDown(0)) {
                tutorial_tip03_1[TableMgr.virtualPAD].SetActive(false);
                tutorial_tip04.SetActive(true);
                tutorial_state = 5;
            }
        }
        else if (tutorial_state == 5) {
            // The last tap restores time scale 1 and hides the object, so LateUpdate stops
            // running.
            if (Input.GetMouseButtonDown(0)) {
                tutorial_tip04.SetActive(false);
                this.gameObject.SetActive(false);
                Time.timeScale = 1;
                tutorial_state = 6;
            }
        }
    }

    /// <summary>
    /// Acts only in state 0: it hides the first tip, starts the game through GameUIMgr, and resumes
    /// time, which TouchScreen leaves as it is in tutorial mode.
    /// </summary>
    public void TouchTutorial() {
        if (tutorial_state == 0) {
            tutorial_tip01[TableMgr.virtualPAD].SetActive(false);
            TagMgr.GameUIMgr.TouchScreen_GameStar();
            Time.timeScale = 1;
            tutorial_state = 1;
        }
    }
}
