/*
 * Hosts the quest panel, whose two tabs share one grid. Click_Quest and Click_DailyQuest each
 * start a coroutine that destroys the other tab's rows and waits a frame. It then creates its own
 * rows from a prefab if none exist and refreshes every row. Rows stay alive between visits to the
 * same tab and are only re-filled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using AssemblyCSharp;

public class Quest : MonoBehaviour
{
	static private Quest _Instance;

	public GameObject _Visible;
	public UILabel[] _Label;
	public UIScrollView _ScrollView;
	public UIGrid _Grid;

	private GameObject _Temp;

	public List<QuestItem> _QuestItem= new List<QuestItem>();
	public List<DailyQuestItem> _DailyQuestItem= new List<DailyQuestItem>();





	static public Quest Instance
	{
		get
		{
			return _Instance;
		}
	}
	private void Awake()
	{
		_Instance= GetComponent<Quest>();
	}
	public void Visible(bool _OnOff)
	{
		if(_OnOff)
		{
			SetScreen();
		}
		_Visible.SetActive(_OnOff);
	}
	private void SetScreen()
	{
		_Label[0].text= TableMgr.Text_UIGetText(163);
		_Label[2].text= TableMgr.Text_UIGetText(164);
		_Label[3].text= TableMgr.Text_UIGetText(165);
		
		// Opening the panel always lands on the normal quest tab.
		Click_Quest();
	}

	private IEnumerator LoadQuestItem()
	{
		if(_DailyQuestItem.Count != 0)
		{
			for(int i = 0; i < _DailyQuestItem.Count; i++)
			{
				Destroy(_DailyQuestItem[i].gameObject);
			}
			_DailyQuestItem.Clear();
		}
		
		// Destroy takes effect at the end of the frame, so waiting one frame keeps the old rows
		// out of Reposition.
		yield return null;
		
		if(_QuestItem.Count == 0)
		{
			// One row per quest_Info entry; row i shows quest i.
			for(int i = 0; i < TableMgr.quest_Info.Count; i++)
			{
				_Temp= Instantiate(Resources.Load("QuestItem")) as GameObject;
				_Temp.transform.parent= _Grid.transform;
				_Temp.transform.localPosition= Vector3.zero;
				_Temp.transform.localScale= Vector3.one;
				_QuestItem.Add(_Temp.GetComponent<QuestItem>());
			}
			
			// The scroll is reset and the grid repositioned only when rows are newly made.
			_ScrollView.SetDragAmount(0f, 0f, false);
			_Grid.Reposition();
		}
		
		for(int i = 0; i < _QuestItem.Count; i++)
		{
			_QuestItem[i].SetItem(i);
		}
	}
	private IEnumerator LoadDailyQuestItem()
	{
		if(_QuestItem.Count != 0)
		{
			for(int i = 0; i < _QuestItem.Count; i++)
			{
				Destroy(_QuestItem[i].gameObject);
			}
			_QuestItem.Clear();
		}
		
		yield return null;
		
		if(_DailyQuestItem.Count == 0)
		{
			// One row per daily slot; row i shows slot i at the index stored in dailyQuestNum[i].
			for(int i = 0; i < Constant.Instance.dailyQuestNum.Length; i++)
			{
				_Temp= Instantiate(Resources.Load("DailyQuestItem")) as GameObject;
				_Temp.transform.parent= _Grid.transform;
				_Temp.transform.localPosition= Vector3.zero;
				_Temp.transform.localScale= Vector3.one;
				_DailyQuestItem.Add(_Temp.GetComponent<DailyQuestItem>());
			}
			
			_ScrollView.SetDragAmount(0f, 0f, false);
			_Grid.Reposition();
		}
		
		for(int i = 0; i < _DailyQuestItem.Count; i++)
		{
			_DailyQuestItem[i].SetItem(i, Constant.Instance.dailyQuestNum[i]);
		}
	}
	
	public void Click_Quest()
	{
		_Label[1].text= TableMgr.Text_UIGetText(164); //QUEST
		StartCoroutine("LoadQuestItem");
	}
	public void Click_DailyQuest()
	{
		_Label[1].text= TableMgr.Text_UIGetText(165); //DAILY QUEST
		StartCoroutine("LoadDailyQuestItem");
	}
	public void Click_Submit()
	{
		TagMgr.MainUIMgr.Quest_GoMain();
		Visible(false);
	}
}
