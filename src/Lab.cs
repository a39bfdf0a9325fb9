/*
 * Lab screen for the fighter picked in MainPivot.selectIdx. It copies that index into the static
 * Lab.index, then fills the name, grade stars, statistics, weapon info and unlock cost, and checks
 * the player's balance before unlocking. Enabling the object sets MainPivot.type to LAB and
 * refreshes the screen; disabling it hides the research popup and sets the type back to LOBBY.
 * Initialization and repair go through LabChoicePopup, which reads Lab.index and calls back
 * through TagMgr.lab into the ShowLabPopup_ methods, so Start must have registered this instance
 * before those choices are made.
 */
using UnityEngine;
using GAMMgr;
using AssemblyCSharp;
using EnumMgr;

public class Lab : MonoBehaviour
{
    /// <summary>
    /// Static so that LabChoicePopup prices the same fighter. The value is only current after
    /// SetValue has run.
    /// </summary>
    public static int index = 0;

    public UILabel PlaneName;
    public UISprite[] stars;

    public FighterStatistic statistic;

    public LabWeaponInfo weaponInfo;

    
    public LabPopup labPopup;

    public LabGrid[] grids;


    public GameObject autoCannonInfo;
    public GameObject unlock01;
    public GameObject unlock02;

    public UISprite[] unlockItem;
    public UILabel[] unlockValue;
    public LabChoicePopup choicePopup;
    
    // Use this for initialization
    
    void Start()
    {

        TagMgr.lab = this;

        SetValue();
    }

    void OnEnable()
    {
        MainPivot.type = MainPivot.eTYPE.LAB;

        SetValue();
        SetGrid();
    }

    void OnDisable()
    {
        labPopup.gameObject.SetActive(false);
        MainPivot.type = MainPivot.eTYPE.LOBBY;

    }
    public void SetValue()
    {
        index = MainPivot.selectIdx;

        PlaneName.text = TableMgr.fighter[index].Model;

        int gradeValue = TableMgr.fighter[index].Grade;

        // Example: Grade 3 with five star sprites fills stars 0–2 and leaves 3–4 empty.
        for (int i = 0; i < stars.Length; i++)
            stars[i].spriteName = i < gradeValue ? "CM_img_diff_star" : "CM_img_diff_stardefault";

        statistic.SetValue(index);

        weaponInfo.SetValue(index);

        var unlocked = Constant.Instance.IsUnlocked(index);

        autoCannonInfo.SetActive(unlocked);
        unlock01.SetActive(!unlocked);
        unlock02.SetActive(!unlocked);
        var type = TableMgr.fighter[index].UnlockPriceType;
        var value = TableMgr.fighter[index].UnlockPriceValue;

        // Every slot shows the same cost, and unlockValue needs at least as many entries as
        // unlockItem. "n0" formats 12345 as "12,345" under an English culture.
        for (int i = 0; i < unlockItem.Length; i++)
        {
            unlockItem[i].spriteName = TableMgr.item_info[type].imageName;
            unlockValue[i].text = value.ToString("n0");
        }
    }


    public void SetGrid()
    {
        for (int i = 0; i < grids.Length; i++)
        {
            grids[i].ResetData();
        }
    }

    public void ClickUnlock()
    {
        var value = TableMgr.fighter[index].UnlockPriceValue;
        var type = TableMgr.fighter[index].UnlockPriceType;

        var currentType = TableMgr.item_info[type].ItemType;

        // Compares UnlockPriceValue with the balance that matches the price item's ItemType. A
        // shortfall in userM or userGold opens the matching popup. A shortfall in userItems
        // returns with no popup. Any other type is not checked.
        switch (currentType)
        {
            case (int)EnumManager.eItem.PartsM:
                if (Constant.Instance.userM < value)
                {
                    TagMgr.MainUIMgr.CreatePopup((int)EnumManager.ePopup.Price_M_ShortPopup);
                    return;
                }
                break;
            case (int)EnumManager.eItem.PartsGold:
                if (Constant.Instance.userGold < value)
                {
                    TagMgr.MainUIMgr.CreatePopup((int)EnumManager.ePopup.Price_Gold_ShortPopup);
                    return;
                }
                break;
            case (int)EnumManager.eItem.PartsItem:
                if(Constant.Instance.userItems[type] < value) return;
                break;
        }

        // Opens the unlock popup with the fighter's FireModel; no balance is deducted here.
        TagMgr.MainUIMgr.CreatePopup((int)EnumManager.ePopup.UnlockPopup, TableMgr.fighter[index].FireModel);
    }

    bool CanUpgrade()
    {
        return true;        
    }

    public void ShowLabPopup()
    {
        if (CanUpgrade())
        {
            labPopup.gameObject.SetActive(true);
            labPopup.SetResearchValue(LabOnClick.selectedIndex);
        }
    }

    public void UpdateData()
    {
        SetValue();
        SetGrid();
    }



	public void Unlock()
	{
		labPopup.gameObject.SetActive(true);
		labPopup.ShowUnlockProcessing ();
	}
	 
    

    public void ShowInitialization()
    {
        choicePopup.gameObject.SetActive(true);
        choicePopup.SetValue(LabChoicePopup.eTYPE.Initalization, index);
    }

    public void ShowRepair()
    {
        choicePopup.gameObject.SetActive(true);
        choicePopup.SetValue(LabChoicePopup.eTYPE.Repair, index);
    }

    public void ShowLabPopup_Initialization()
    {
        labPopup.gameObject.SetActive(true);
        labPopup.ShowInitializationDialog(true);
    }

    public void ShowLabPopup_Repair()
    {
        labPopup.gameObject.SetActive(true);
        labPopup.ShowRepairProcessing();
    }

    public void HideLabChoicePopup()
    {
        choicePopup.gameObject.SetActive(false);
    }
}
