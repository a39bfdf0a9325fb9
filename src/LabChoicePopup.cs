/*
 * Two-option dialog for initializing or repairing the fighter at Lab.index, offering one price
 * paid in userM and one paid in gold. SetValue looks up the table rows linked to the fighter's
 * grade and keeps one row index per price type in arIndex. It then fills the labels, success rates
 * and button states from the price and probability for the current research count.
 * ClickMissionItem and ClickGoldItem reuse arIndex and type, so SetValue must run first; they then
 * check the balance again, store the chosen row in the static Index and hand off to the matching
 * Lab method.
 */
using UnityEngine;
using System;
using GAMMgr;
using AssemblyCSharp;
using EnumMgr;

public class LabChoicePopup : MonoBehaviour
{
    public enum eTYPE
    {
        Initalization,
        Repair,
    }

    /// <summary>
    /// Number of price types, which are the two arIndex slots 0 and 1, read back through
    /// EnumManager.ePriceType.Mission and Gold.
    /// </summary>
    private const int PRICE_TYPE_CNT = 2;
    /// <summary>
    /// Holds the Lab method chosen by a click; it runs only after the balance check passes.
    /// </summary>
    private delegate void ExecuteFunction();

    public UILabel title;

    public UILabel missionItemTitle;
    public UILabel goldItemTitle;


    public UILabel missionItemInfo;
    public UILabel goldItemInfo;

    public UILabel missionItemValue;
    public UILabel goldItemValue;

    public UILabel missionItemBtnTitle;
    public UILabel goldItemBtnTitle;

    public UISprite missionItemIcon;
    public UISprite goldItemIcon;

    public UIButton btnMissionItem;
    public UIButton btnGoldItem;

    private eTYPE type = eTYPE.Initalization;
    private ExecuteFunction func;

    /// <summary>
    /// Row indexes chosen by the last SetValue. If validation fails there, the values from the
    /// previous call remain.
    /// </summary>
    private short[] arIndex = new short[PRICE_TYPE_CNT];
    /// <summary>
    /// Row index of the option the player chose. It is set just before the Lab handoff so it can be
    /// read during that call.
    /// </summary>
    public static short Index { get; private set; }

    public void SetValue(eTYPE t, int index)
    {
        type = t;

        short grade = TableMgr.fighter[index].Grade;
        // The research count feeds every price lookup, so the cost depends on both grade and
        // count.
        int upgradeCnt = Constant.Instance.GetResearchCnt(index);

        switch (type)
        {
            case eTYPE.Initalization:
                SetInitializationInfo(ref grade, ref upgradeCnt);
                break;
            case eTYPE.Repair:
                SetRepairInfo(ref grade, ref upgradeCnt);
                break;
        }
    }

    private void SetInitializationInfo(ref short grade, ref int upgradeCnt)
    {
        // Only the first two linked rows are examined, even when a grade links more.
        short[] lines = TableMgr.initGradeLink[grade].ToArray();
        if(lines.Length < PRICE_TYPE_CNT)
        {
            Debug.LogError("Item of Initialization_Info is lacking.");
            return;
        }

        int[] confirmCnt = new int[PRICE_TYPE_CNT];
        // Each row is filed under its InitPriceType; other types are skipped. Example: types {1,
        // 0} fill arIndex[1] and arIndex[0] with confirmCnt {1, 1}. Types {0, 0} give {2, 0},
        // which logs an error and leaves the labels unchanged.
        for (int i = 0; i < arIndex.Length; ++i) {
            TableMgr.Initialization_info info = TableMgr.initialization_info[lines[i]];
            switch (info.InitPriceType) {
                case 0:
                case 1:
                    arIndex[info.InitPriceType] = info.Index;
                    confirmCnt[info.InitPriceType]++;
                    break;
            }
        }

        if (confirmCnt[0] != 1 || confirmCnt[1] != 1) {
            Debug.LogError("Item of Initialization_Info is lacking. " + confirmCnt[0]
                + ", " + confirmCnt[1]);
            return;
        }

        int mis = TableMgr.GetInitializationPrice(arIndex[(int)EnumManager.ePriceType.Mission], upgradeCnt);
        int gold = TableMgr.GetInitializationPrice(arIndex[(int)EnumManager.ePriceType.Gold], upgradeCnt);

        float missionProbability = TableMgr.GetInitializationProbability(arIndex[(int)EnumManager.ePriceType.Mission], upgradeCnt);
        float goldProbability = TableMgr.GetInitializationProbability(arIndex[(int)EnumManager.ePriceType.Gold], upgradeCnt);

        // A negative probability from the table aborts before any label is written.
        if(missionProbability < 0.0f || goldProbability < 0.0f) {
            Debug.LogError("Initialization_Info is wrong. " + arIndex[(int)EnumManager.ePriceType.Mission]
                + ", " + arIndex[(int)EnumManager.ePriceType.Gold]);
            return;
        }

        // text
        title.text = TableMgr.Text_UIGetText(139);
        missionItemTitle.text = TableMgr.Text_UIGetText(141);
        missionItemInfo.text = string.Format(TableMgr.Text_UIGetText(143), missionProbability);
        missionItemBtnTitle.text = TableMgr.Text_UIGetText(141);

        missionItemValue.text = mis.ToString("n0");
        goldItemTitle.text = TableMgr.Text_UIGetText(142);
        goldItemInfo.text = string.Format(TableMgr.Text_UIGetText(143), goldProbability);
        goldItemBtnTitle.text = TableMgr.Text_UIGetText(142);
        goldItemValue.text = gold.ToString("n0");


        // Buttons are disabled while the balance is short, and the click handlers also check the
        // balance themselves.
        btnMissionItem.isEnabled = Constant.Instance.userM >= mis;
        btnGoldItem.isEnabled = Constant.Instance.userGold >= gold;
    }

    private void SetRepairInfo(ref short grade, ref int upgradeCnt)
    {
        short[] lines = TableMgr.repairGradeLink[grade].ToArray();
        if (lines.Length < PRICE_TYPE_CNT)
        {
            Debug.LogError("Item of Repair_Info is lacking.");
            return;
        }

        int[] confirmCnt = new int[PRICE_TYPE_CNT];
        for (int i = 0; i < arIndex.Length; ++i) {
            TableMgr.Repair_Info info = TableMgr.repair_Info[lines[i]];
            switch (info.RepairPriceType) {
                case 0:
                case 1:
                    arIndex[info.RepairPriceType] = info.Index;
                    confirmCnt[info.RepairPriceType]++;
                    break;
            }
        }

        if (confirmCnt[0] != 1 || confirmCnt[1] != 1) {
            Debug.LogError("Item of Repair_Info is lacking. " + confirmCnt[0]
                + ", " + confirmCnt[1]);
            return;
        }

        int mis = TableMgr.GetRepairPrice(arIndex[(int)EnumManager.ePriceType.Mission], upgradeCnt);
        int gold = TableMgr.GetRepairPrice(arIndex[(int)EnumManager.ePriceType.Gold], upgradeCnt);

        // Repair probability takes no research count, so unlike initialization it varies only with
        // the row.
        float missionProbability = TableMgr.GetRepairProbability(arIndex[(int)EnumManager.ePriceType.Mission]);
        float goldProbability = TableMgr.GetRepairProbability(arIndex[(int)EnumManager.ePriceType.Gold]);

        title.text = TableMgr.Text_UIGetText(158);
        missionItemTitle.text = TableMgr.Text_UIGetText(150);
        missionItemInfo.text = string.Format(TableMgr.Text_UIGetText(153), missionProbability);
        missionItemBtnTitle.text = TableMgr.Text_UIGetText(154);
        missionItemValue.text = mis.ToString("n0");

        // The gold title text depends on EpisodeCtl.GetGroup(): text 151 for group 1, text 152 for
        // any other group.
        goldItemTitle.text = TableMgr.Text_UIGetText(EpisodeCtl.GetGroup() == 1 ? 151 : 152);
        goldItemInfo.text = string.Format(TableMgr.Text_UIGetText(153), goldProbability);
        goldItemBtnTitle.text = TableMgr.Text_UIGetText(154);
        goldItemValue.text = gold.ToString("n0");

        btnMissionItem.isEnabled = Constant.Instance.userM >= mis;
        btnGoldItem.isEnabled = Constant.Instance.userGold >= gold;
    }

    public void ClickClose()
    {
        gameObject.SetActive(false);
    }

    public void ClickMissionItem()
    {
        // The price is recomputed from the current research count rather than taken from the
        // displayed label.
        int upgradeCnt = Constant.Instance.GetResearchCnt(Lab.index);

        int needM;
        switch (type)
        {
            case eTYPE.Initalization:
                needM = TableMgr.GetInitializationPrice(arIndex[(int)EnumManager.ePriceType.Mission], upgradeCnt);
                // TagMgr.lab must already be set, which Lab.Start does.
                func = TagMgr.lab.ShowLabPopup_Initialization;
                break;
            case eTYPE.Repair:
                needM = TableMgr.GetRepairPrice(arIndex[(int)EnumManager.ePriceType.Mission], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Repair;
                break;
            default:
                return;
        }

        if (Constant.Instance.userM < needM) {
            TagMgr.MainUIMgr.CreatePopup((int)EnumManager.ePopup.Price_M_ShortPopup);
            return;
        }

        // Index is assigned before func runs, so the Lab handler and whatever it opens see the
        // chosen row.
        Index = arIndex[(int)EnumManager.ePriceType.Mission];
        func();         
    }

    public void ClickGoldItem()
    {
        int upgradeCnt = Constant.Instance.GetResearchCnt(Lab.index);

        int needGold;
        switch (type) {
            case eTYPE.Initalization:
                needGold = TableMgr.GetInitializationPrice(arIndex[(int)EnumManager.ePriceType.Gold], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Initialization;
                break;
            case eTYPE.Repair:
                needGold = TableMgr.GetRepairPrice(arIndex[(int)EnumManager.ePriceType.Gold], upgradeCnt);
                func = TagMgr.lab.ShowLabPopup_Repair;
                break;
            default:                
                return;
        }

        // Gold counterpart of the userM check: a shortfall opens the gold popup and leaves Index
        // and the Lab untouched.
        if (Constant.Instance.userGold < needGold) {
            TagMgr.MainUIMgr.CreatePopup((int)EnumManager.ePopup.Price_Gold_ShortPopup);            
            return;
        }

        Index = arIndex[(int)EnumManager.ePriceType.Gold];
        func();       
    }
}
