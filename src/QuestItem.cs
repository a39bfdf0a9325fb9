/*
 * One row of the normal quest list. SetItem shows quest _Num at the player's current level, with
 * its progress toward GetQuestMax and its reward. Click_Reward grants that reward and advances the
 * quest level, then pushes the user record to the remote custom-code service when connected. It
 * finishes by saving and rebuilding the list through Quest.
 */
using UnityEngine;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;

using SimpleJSON;

using AssemblyCSharp;

public class QuestItem : MonoBehaviour
{
	public int _Num;
	public UILabel[] _Label;
	public UISprite _SpriteItem;
	public UIProgressBar _ProgressBar;
	public GameObject _ButtonReward;





	private ServiceAPI sp= null;
	private StorageService storageService= null;
	private CustomCodeService customCodeService= null;
	
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue= null;





	private void Start()
	{
		// Client for the remote call in Click_Reward, created when the row starts.
		sp= new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
	}
	public void SetItem(int _Num)
	{
		this._Num= _Num;
		// The title takes the quest's current level and the order text takes its target; text
		// columns are the language value minus one.
		_Label[0].text= string.Format(TableMgr.quest_Text[TableMgr.quest_Info[_Num].QuestText].QuestTitle[(int)TableMgr.language-1], TableMgr.GetQuestLV(_Num));
		_Label[1].text= string.Format(TableMgr.quest_Text[TableMgr.quest_Info[_Num].QuestText].QuestOrder[(int)TableMgr.language-1], TableMgr.GetQuestMax(_Num));
		// Most quests read progress from questNow, but slots 8, 9, 10 and 14 compare the player's
		// userM, userGold, userBP and airplane count against the target.
		switch(_Num)
		{
		default:
			_Label[2].text= string.Format("{0:#,##0} / {1:#,##0}", Constant.Instance.questNow[_Num], TableMgr.GetQuestMax(_Num));
			_ProgressBar.value= Constant.Instance.questNow[_Num]/TableMgr.GetQuestMax(_Num);
			break;
		case 8:
			_Label[2].text= string.Format("{0:#,##0} / {1:#,##0}", Constant.Instance.userM, TableMgr.GetQuestMax(_Num));
			_ProgressBar.value= Constant.Instance.userM/TableMgr.GetQuestMax(_Num);
			break;
		case 9:
			_Label[2].text= string.Format("{0:#,##0} / {1:#,##0}", Constant.Instance.userGold, TableMgr.GetQuestMax(_Num));
			_ProgressBar.value= Constant.Instance.userGold/TableMgr.GetQuestMax(_Num);
			break;
		case 10:
			_Label[2].text= string.Format("{0:#,##0} / {1:#,##0}", Constant.Instance.userBP, TableMgr.GetQuestMax(_Num));
			_ProgressBar.value= Constant.Instance.userBP/TableMgr.GetQuestMax(_Num);
			break;
		case 14:
			_Label[2].text= string.Format("{0:#,##0} / {1:#,##0}", TableMgr.GetAirplaneCnt(), TableMgr.GetQuestMax(_Num));
			_ProgressBar.value= TableMgr.GetAirplaneCnt()/TableMgr.GetQuestMax(_Num);
			break;
		}

		_Label[3].text= string.Format("x {0:#,##0}", TableMgr.GetRewardValue(_Num));
		_SpriteItem.spriteName= TableMgr.item_info[TableMgr.GetRewardType(_Num)].imageName;
		// A quest counts as cleared once questLV reaches the table's QuestLV; before that, a full
		// bar shows the reward button.
		if(_ProgressBar.value >= 1)
		{
			if(Constant.Instance.questLV[_Num] == TableMgr.quest_Info[_Num].QuestLV)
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
		// Reward type 0 adds to userM, 1 to userGold, and any other type to the item count at that
		// type index.
		switch (TableMgr.GetRewardType (_Num)) 
		{
		case 0:
			Constant.Instance.UpdateUser(
				Constant.Instance.userBP,
				Constant.Instance.userM+TableMgr.GetRewardValue(_Num),
				Constant.Instance.userGold);
			break;
		case 1:
			Constant.Instance.UpdateUser(
				Constant.Instance.userBP,
				Constant.Instance.userM,
				Constant.Instance.userGold+TableMgr.GetRewardValue(_Num));
			break;
		default:
			Constant.Instance.UpdateItem(TableMgr.GetRewardType (_Num), Constant.Instance.userItems[TableMgr.GetRewardType (_Num)]+TableMgr.GetRewardValue (_Num));
			break;
		}

		// The level is advanced before the upload and save so both carry it; the refreshed row
		// then shows the next level's target.
		Constant.Instance.UpdateQuestLV(_Num);
		
		// Uses the current isConnect flag without calling CheckConnect first.
		if(Constant.Instance.isConnect)
		{
			string methodname= "UpdateDocumentByKeyValue";
			JSONClass paramObj= new JSONClass();
			
			paramObj.Add("ver", Constant.Instance.APP_VERSION);
			paramObj.Add("dbName", Constant.Instance.dbName);
			paramObj.Add("collection", Constant.Instance.USER_COLLECTION);
			paramObj.Add("user", Constant.Instance.GetUserStr());
			
			if(Debug.isDebugBuild) Debug.Log(paramObj.ToString());
			
			customCodeService= sp.BuildCustomCodeService();
			customCodeService.RunJavaCode(methodname, paramObj, callBackCustomCodeResponseUpdateDocumentByKeyValue= new CustomCodeResponseUpdateDocumentByKeyValue());
		}
		
		TableMgr.SaveForEncrypt(true);
		
		// Rebuilding the list re-runs SetItem on every row, including this one.
		Quest.Instance.Click_Quest();
		TagMgr.MainUIMgr.CreatePopup(28);
	}
}
