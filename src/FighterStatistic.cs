/*
 * Fills one fighter's stat labels using NGUI color markup. HP and speed show the base value plus
 * research bonuses, capped at the table maxima, next to the raw bonus and the cap. The labels also
 * show turn rate and research counts. The fix button is enabled only when the max research count
 * is below the table's MaxResearch, and reset only when some research has been spent.
 */
using UnityEngine;
using AssemblyCSharp;

public class FighterStatistic : MonoBehaviour
{
    public UILabel hp;
    public UILabel maxSpeed;
    public UILabel turnRate;
    public UILabel research;
    public UILabel fix;
    public UILabel reset;

    public UIButton btnFix;
    public UIButton btnReset;

    void Start()
    {
        fix.text = TableMgr.Text_UIGetText(138);
        reset.text = TableMgr.Text_UIGetText(139);
    }

    public void SetValue(int idx)
    {
        int hpRsCnt = TableMgr.GetResearchInstituteData(idx, TableMgr.eRESEARCH_TYPE.HP);
        int speedRsCnt = TableMgr.GetResearchInstituteData(idx, TableMgr.eRESEARCH_TYPE.SPEED);

        int myResearch = Constant.Instance.GetResearchCnt(idx);
        int maxResearch = Constant.Instance.GetMaxResearchCnt(idx);
        // Negative when the current max research is below the table value; it shows in red and
        // enables the fix button.
        int minus = maxResearch- TableMgr.fighter[idx].MaxResearch;

        int maxHp = TableMgr.fighter[idx].HP + hpRsCnt;
        // Example: HP 900 with a 150 bonus and MaxHp 1000 shows 1,000, while the (+150) part still
        // shows the full bonus.
        maxHp = maxHp > TableMgr.fighter[idx].MaxHp ? TableMgr.fighter[idx].MaxHp : maxHp;

        int topSpeed = TableMgr.fighter[idx].TopSpeedUI + speedRsCnt;
        // MaxTopSpeed is scaled by 12 for both the cap and the shown maximum, so 100 gives a 1,200
        // Km limit.
        topSpeed = topSpeed > TableMgr.fighter[idx].MaxTopSpeed * 12 ? TableMgr.fighter[idx].MaxTopSpeed * 12 : topSpeed;

        hp.text = string.Format("[8C8AF1FF]{0:n0}[-][AFFF77FF](+{1})[-][8C8AF1FF] / {2:n0}[-]", maxHp, hpRsCnt, TableMgr.fighter[idx].MaxHp);
        maxSpeed.text = string.Format("[8C8AF1FF]{0:n0}Km[-][AFFF77FF](+{1})[-][8C8AF1FF] / {2:n0}Km[-]", topSpeed, speedRsCnt, TableMgr.fighter[idx].MaxTopSpeed*12);
        turnRate.text = string.Format("[8C8AF1FF]{0:n0}m/s[-]", TableMgr.fighter[idx].TurnRate);
        research.text = string.Format("{0} / {1}[FF0000FF]({2})[-]", myResearch, maxResearch, minus);

        btnFix.isEnabled = minus < 0;
        btnReset.isEnabled = myResearch > 0;
    }
}
