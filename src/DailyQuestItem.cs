/*
 * One row of the daily quest list. SetItem fills the labels, reward icons and progress bar from
 * TableMgr.dailyQuest_InfoList[slot][index] and the player's progress in Constant, and it shows a
 * reward button once the target is reached but not yet claimed. Click_Reward grants both rewards,
 * marks the slot claimed and saves, then has Quest rebuild the daily list so every row is redrawn.
 */
using UnityEngine;

using AssemblyCSharp;

public class DailyQuestItem : MonoBehaviour
{
	/// <summary>
	/// Daily slot this row shows; it indexes dailyQuestNow and dailyQuestClear as well as the outer
	/// quest table.
	/// </summary>
	public int _Num;
	/// <summary>
	/// Row within the slot's quest list, as passed in from Constant.Instance.dailyQuestNum.
	/// </summary>
	public int _Index;
	public UILabel[] _Label;
	public UISprite[] _SpriteItem;
	public UIProgressBar _ProgressBar;
	public GameObject _ButtonReward;





	public void SetItem(int _Num, int _Index)
	{
		this._Num= _Num;
		this._Index= _Index;
		// Text columns are the language value minus one, so language 1 reads column 0; the title
		// gets an empty format argument.
		_Label[0].text= string.Format(TableMgr.quest_Text[TableMgr.dailyQuest_InfoList[_Num][_Index].QuestText].QuestTitle[(int)TableMgr.language-1], string.Empty);
		_Label[1].text= string.Format(TableMgr.quest_Text[TableMgr.dailyQuest_InfoList[_Num][_Index].QuestText].QuestOrder[(int)TableMgr.language-1], TableMgr.dailyQuest_InfoList[_Num][_Index].QuestValue);
		_Label[2].text= string.Format("{0:#,##0} / {1:#,##0}", Constant.Instance.dailyQuestNow[_Num], TableMgr.dailyQuest_InfoList[_Num][_Index].QuestValue);
		// Both sides are cast to float so partial progress shows; for example, 3 done of 5 gives
		// 0.6, and 5 or more gives at least 1.
		_ProgressBar.value= (float)Constant.Instance.dailyQuestNow[_Num]/(float)TableMgr.dailyQuest_InfoList[_Num][_Index].QuestValue;

		_Label[3].text= string.Format("x {0:#,##0}", TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue0);
		_SpriteItem[0].spriteName= TableMgr.item_info[TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType0].imageName;
		// A second reward type of -1 means there is none: its count is blanked and its icon gets
		// the sprite name "null".
		if(TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1 != -1)
		{
			_Label[4].text= string.Format("x {0:#,##0}", TableMgr.dailyQuest_InfoList[_Num][_Index].RewardValue1);
			_SpriteItem[1].spriteName= TableMgr.item_info[TableMgr.dailyQuest_InfoList[_Num][_Index].RewardType1].imageName;
		}
		else
		{
			_Label[4].text= string.Empty;
			_SpriteItem[1].spriteName= "null";
		}

		// A full bar is hidden; the button appears only while the slot is still unclaimed.
		if(_ProgressBar.value >= 1)
		{
			if(Constant.Instance.dailyQuestClear[_Num])
			{
				_Label[2].text= TableMgr.Text_UIGetText(185); //Clear
				_ProgressBar.gameObject.SetActive(false);
				_ButtonReward.SetActive(false);
			}
			else
			{
				_Label[2].text= TableMgr.Text_UIGetText(166); //Complete
				_ProgressBar.gameObject.SetActive(false);
				_ButtonReward.SetActive(true);
			}
		}
		else
		{
			_ProgressBar.gameObject.SetActive(true);
			_ButtonReward.SetActive(false);
		}
	}
	public void Click_Reward()
	{
		switch (TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardType0) 
		{
		case 0:
			Constant.Instance.UpdateUser(
				Constant.Instance.userBP,
				Constant.Instance.userM+TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardValue0,
				Constant.Instance.userGold);
			break;
		case 1:
			Constant.Instance.UpdateUser(
				Constant.Instance.userBP,
				Constant.Instance.userM,
				Constant.Instance.userGold+TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardValue0);
			break;
		default:
			Constant.Instance.UpdateItem(TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardType0,
				Constant.Instance.userItems [TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardType0]+TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardValue0);
			break;
		}
		
		switch (TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardType1) 
		{
		case -1:
			break;
		case 0:
			Constant.Instance.UpdateUser(
				Constant.Instance.userBP,
				Constant.Instance.userM+TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardValue1,
				Constant.Instance.userGold);
			break;
		case 1:
			Constant.Instance.UpdateUser(
				Constant.Instance.userBP,
				Constant.Instance.userM,
				Constant.Instance.userGold+TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardValue1);
			break;
		default:
			Constant.Instance.UpdateItem(TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardType1,
				Constant.Instance.userItems [TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardType1]+TableMgr.dailyQuest_InfoList [_Num] [_Index].RewardValue1);
			break;
		}
		
		// After any claim, daily slot 4 is credited when its current quest has type 23, so
		// claiming one daily quest can advance another.
		if(TableMgr.dailyQuest_InfoList [4] [Constant.Instance.dailyQuestNum[4]].QuestType == 23)
		{
			Constant.Instance.UpdateDailyQuestNow(4, 1);
		}
		
		// This is set before the save and the list rebuild, so both the stored data and the
		// redrawn row show this slot as claimed.
		Constant.Instance.dailyQuestClear[_Num]= true;
		TableMgr.SaveForEncrypt(true);
		
		Quest.Instance.Click_DailyQuest();
		TagMgr.MainUIMgr.CreatePopup(28);
	}
}
