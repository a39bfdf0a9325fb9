/*
 * Keeps the NPCs of a run in three lists and the state of up to four mission kinds (move, kill,
 * score and protect), which it loads from a TableMgr.mission row and checks during play. Load
 * sizes the per-object counters and creates the lists. Init then clears all mission state to zeros
 * and -1 slots. SetCheckResult parses the row's bracketed index strings into ten-slot arrays,
 * assigns drop items to NPCs and refreshes their icons. CheckKill, CheckProtect and AddDScore
 * raise progress counters, and CheckResult compares them with the targets and hands off to the
 * landing screen when the run is over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
 
public class NPCMgr : ResourceManager <NPCMgr> {
	
	/// <summary>
	/// Waits for the base class to finish loading before sizing cnt, because cnt needs one slot per
	/// entry of Objects. Init and AddCnt index this array, so neither may run before this coroutine
	/// completes.
	/// </summary>
	protected override IEnumerator Load(bool loadAll = true)
	{
		yield return StartCoroutine(base.Load(true));
		
		cnt = new int[Objects.Length];
		npc0 = new List<NPCCtl>();
		npc1 = new List<NPCCtl>();
		npc2 = new List<NPCCtl>();
		
		// Item drop boxes are parsed once here, not once per mission.
		InitItemDropBox();
	}
	
	/// <summary>
	/// One counter per entry of Objects, raised by AddCnt and zeroed by Init.
	/// </summary>
	[System.NonSerialized]
	public int[]     cnt = null;	
	
	public List<NPCCtl> npc0; //아군 NPC
	public List<NPCCtl> npc1; //적 NPC	
	public List<NPCCtl> npc2; //구조물 NPC
	/// <summary>
	/// Reset to zero by SetDropItem when a mission is set, then raised together with the score
	/// mission counter by AddDScore.
	/// </summary>
	[System.NonSerialized]
	public int DScore; //현재 획득 점수
	
	//이동 미션	
	[System.NonSerialized]
	public bool Move_OnOff = false;	
	[System.NonSerialized]
	public int Move_TotalPoint = 0;		
	[System.NonSerialized]
	public int Move_SucCondition = 0;
	/// <summary>
	/// Progress toward Move_SucCondition; CheckResult treats the move mission as met once this
	/// reaches it.
	/// </summary>
	[System.NonSerialized]
	public int Move_SucConditionCur = 0;
	
	//킬 미션	
	[System.NonSerialized]
	public bool Kill_OnOff = false;
	/// <summary>
	/// Up to ten target table indexes for kill group 1, parsed from the mission row; slots left at
	/// -1 by Init are unused. The HP array holds a percentage per slot for CheckKillCnt, where 100
	/// means the target must reach 0 HP. Groups 2 and 3 below use the same layout.
	/// </summary>
	[System.NonSerialized]
	public int[] Kill_TgGroup1 = new int[10] ;
	[System.NonSerialized]
	public int[] Kill_TgGroup1HP = new int[10] ;
	[System.NonSerialized]
	public int Kill_TotalTarget1 = 0;	
	[System.NonSerialized]
	public int Kill_SucCondition1 = 0;
	[System.NonSerialized]
	public int Kill_SucCondition1Cur = 0;

	[System.NonSerialized]
	public int[] Kill_TgGroup2 = new int[10] ;
	[System.NonSerialized]
	public int[] Kill_TgGroup2HP = new int[10] ;
	[System.NonSerialized]
	public int Kill_TotalTarget2 = 0;	
	[System.NonSerialized]
	public int Kill_SucCondition2 = 0;
	[System.NonSerialized]
	public int Kill_SucCondition2Cur = 0;
	
	[System.NonSerialized]
	public int[] Kill_TgGroup3 = new int[10] ;
	[System.NonSerialized]
	public int[] Kill_TgGroup3HP = new int[10] ;
	[System.NonSerialized]
	public int Kill_TotalTarget3 = 0;	
	[System.NonSerialized]
	public int Kill_SucCondition3 = 0;
	[System.NonSerialized]
	public int Kill_SucCondition3Cur = 0;
	
	//점수 미션	
	[System.NonSerialized]
	public bool Score_OnOff = false;
	[System.NonSerialized]
	public int Score_SucCondition = 0;	
	[System.NonSerialized]
	public int Score_SucConditionCur = 0;
	
	//보호 미션	
	[System.NonSerialized]
	public bool Protect_OnOff = false;
	/// <summary>
	/// Same layout as the kill groups, read by CheckProtect; only groups with a positive
	/// SucCondition take part in CheckResult.
	/// </summary>
	[System.NonSerialized]
	public int[] Protect_TgGroup1 = new int[10] ;
	[System.NonSerialized]
	public int[] Protect_TgGroup1HP = new int[10] ;
	[System.NonSerialized]
	public int Protect_TotalTarget1 = 0;	
	[System.NonSerialized]
	public int Protect_SucCondition1 = 0;
	[System.NonSerialized]
	public int Protect_SucCondition1Cur = 0;
	
	[System.NonSerialized]
	public int[] Protect_TgGroup2 = new int[10] ;
	[System.NonSerialized]
	public int[] Protect_TgGroup2HP = new int[10] ;
	[System.NonSerialized]
	public int Protect_TotalTarget2 = 0;	
	[System.NonSerialized]
	public int Protect_SucCondition2 = 0;
	[System.NonSerialized]
	public int Protect_SucCondition2Cur = 0;
	
	[System.NonSerialized]
	public int[] Protect_TgGroup3 = new int[10] ;
	[System.NonSerialized]
	public int[] Protect_TgGroup3HP = new int[10] ;
	[System.NonSerialized]
	public int Protect_TotalTarget3 = 0;	
	[System.NonSerialized]
	public int Protect_SucCondition3 = 0;
	[System.NonSerialized]
	public int Protect_SucCondition3Cur = 0;
	
	//아이템 드랍 : 가장 상위 table	
	[System.NonSerialized]
	public int[] DropItem_ItemIndex = new int[10] ;
	/// <summary>
	/// DropItem_ItemIndex, DropItem_Count and DropItem_NPC are parallel by slot: slot j gives the
	/// drop table index, how many NPCs receive it, and the NPC table index those NPCs must have.
	/// </summary>
	[System.NonSerialized]
	public int[] DropItem_Count = new int[10];
	[System.NonSerialized]
	public int[] DropItem_NPC = new int[10];
	
	/// <summary>
	/// These totals are static, so every instance shares them, and Init does not reset them.
	/// </summary>
	[System.NonSerialized]
	static public long InfantryKilled = 0;
	[System.NonSerialized]
	static public long AircraftsDestroyed = 0;	
	[System.NonSerialized]
	static public long VehiclesDestroyed = 0;
	[System.NonSerialized]
	static public long BuildingsDestroyed = 0;
	
	//폭타임드롭박스 초기화
	public void InitItemDropBox()
	{
		// Each row's index array is filled with -1 first, so any slot its bracketed string does
		// not reach reads as unused.
		for (int i = 0; i < TableMgr.itemDropBox.Count; i++) 
		{			
			InitIntArray(ref TableMgr.itemDropBox[i].ItemDropRate_Index);			
			ConvertString(ref TableMgr.itemDropBox[i].ItemDropRate_Index, ref TableMgr.itemDropBox[i]._ItemDropRate_Index);					
		}		
	}
	
	//아이템 드랍
	public void SetDropItem() 
	{
		// Builds a pool of candidates: a copy of npc0 when the airplane is in group 1, otherwise a
		// copy of npc1, plus every NPC in npc2. Then, for each drop slot j, up to
		// DropItem_Count[j] distinct NPCs whose tableIndex equals DropItem_NPC[j] are drawn at
		// random and given DropItem_ItemIndex[j].
		List<NPCCtl> _npg = npc0;	 
		List<NPCCtl> _npc = new List<NPCCtl>();
		// DScore restarts at zero for the mission being set.
		DScore = 0;
		if(TagMgr.AirplaneCtl.isGroup(1))
		{	
			// The pool is a copy, so adding npc2 below does not append to npc0 or npc1 themselves.
			_npg = new List<NPCCtl>(npc0);
			if(Debug.isDebugBuild)
			{
				Debug.Log("_npg " + _npg.Count);
			}
		}
		else
		{			
			_npg = new List<NPCCtl>(npc1);
			if(Debug.isDebugBuild)
			{
				Debug.Log("_npg " + _npg.Count);
			}
		}
		
		for(int i = 0; i < npc2.Count; i++)
		{
			_npg.Add(npc2[i]);
		}
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("DropItem_NPC.Length: " + DropItem_NPC.Length);
		}		
	
		
		for(int j = 0; j < DropItem_NPC.Length; j++)
		{
			if(Debug.isDebugBuild)
			{
				Debug.Log("DropItem_NPC[j]: " + DropItem_NPC[j]);
			}
			
			// Slots left at -1 by Init are skipped; a count of -1 would also run no draws.
			if(0 <= DropItem_NPC[j])
			{							
				// Matches are rebuilt from the full pool for each slot, so one NPC can be drawn by
				// several slots.
				for (int i = 0; i < _npg.Count; i++) 
				{
					if( _npg[i].tableIndex == DropItem_NPC[j])
					{
						_npc.Add(_npg[i]);					
						if(Debug.isDebugBuild)
						{
							Debug.Log("+++++++++_npc[i]: " + _npg[i]);	
						}
					}
				}
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("DropItem_Count[j]: " + DropItem_Count[j]);
				}
							
				// Example: DropItem_NPC[j] = 5, DropItem_Count[j] = 2, and three pool NPCs have
				// tableIndex 5. Two different NPCs are picked and the third gets nothing. If only
				// one matched, the loop stops after it.
				for (int i = 0; i < DropItem_Count[j]; i++) 
				{
					if(Debug.isDebugBuild)
					{
						Debug.Log("npcidx.Count: " + _npc.Count);
					}
					if(_npc.Count <= 0)
					{
						break;
					}
					
					// Random.Range with int arguments excludes the upper bound, so _rand is always
					// a valid index into _npc.
					int _rand = Random.Range(0, _npc.Count);
					if(Debug.isDebugBuild)
					{
						Debug.Log(_npc.Count - 1);
						Debug.Log(_rand);
						Debug.Log( " ItemDropBox 테이블 : " + DropItem_ItemIndex[j]);
						Debug.Log( " 아이템 넣어줄 NPC: " + _npc[_rand].tableIndex);
						Debug.Log( " 아이템 넣어줄 NPC IDX: " + _rand);    						
					}
					
					// A negative item index uses up the draw without giving anything, and the NPC
					// stays in _npc.
					if (0 > DropItem_ItemIndex[j])
					{
						continue;
					}
					_npc[_rand].SetItemDropRate(DropItem_ItemIndex[j]);
					// Removing the chosen NPC keeps one slot from giving the same NPC its item
					// twice.
					_npc.RemoveAt(_rand);
				
					if(_npc.Count <= 0)
					{
						break;
					}
				}
				
				// Cleared so the next slot starts with only its own matches.
				_npc.Clear();
			}			
		}
	}
			
	public void AddDScore(int score)
	{
		Score_SucConditionCur += score; //점수 미션 
		DScore += score;  //화면에 보여줄 점수
	}

	/// <summary>
	/// Shared digit buffer for ConvertString. It is emptied after each ':' or ']', so nothing
	/// carries over between well-formed strings.
	/// </summary>
	string str;
	
	//IDX, IDX:IDX 형태를 int[] 로
	private void ConvertString(ref int[] iarr, ref string s)
	{
		// Parses a string such as "[3:7]" into iarr[0] = 3 and iarr[1] = 7, leaving later slots as
		// they were; "[]" leaves iarr unchanged. Every character other than '[', ':' and ']' is
		// collected in str and read with int.Parse at each separator. A non-numeric entry
		// therefore throws, and more entries than iarr holds index past its end.
		if("[]" != s)
		{
			char[] _cArr = s.ToCharArray();
			int _k = 0;
			
			for(int i = 0; i < _cArr.Length; i++)
			{
				if('[' == _cArr[i])
				{
					continue;
				}
				else if(':' == _cArr[i])
				{	
					iarr[_k] = int.Parse(str);
					_k++;
					str = string.Empty;
				}
				else if(']' == _cArr[i])
				{
					iarr[_k] = int.Parse(str);
					_k++;
					str = string.Empty;
				}
				else
				{
					str += _cArr[i];
				}
			}
		}				
	}
	
	/// <summary>
	/// True when npcCtl has lost enough HP. With ghp 100 it must be at 0 HP or below; otherwise it
	/// must be at or below the value Global.GetPercentToValue derives from its table HP and ghp.
	/// </summary>
	private bool CheckKillCnt(int ghp, NPCCtl npcCtl)
	{
		bool result = false;
		
		if(100 == ghp)
		{
			if(npcCtl.hp <= 0)
			{
				result = true;
			}
		}
		else
		{
			if(npcCtl.hp <= Global.GetPercentToValue(TableMgr.npc[npcCtl.tableIndex].HP, ghp))
			{
				result = true;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Walks the ten slots, trying group 1, then 2, then 3 at each one. The first slot whose target
	/// matches npcCtl.tableIndex and passes CheckKillCnt raises that group's counter, sets
	/// npcCtl.isCheckKill and ends the search. Because of the else-if chain, a group 1 match that
	/// fails the HP test hides groups 2 and 3 at that slot, though later slots are still tried.
	/// Returns true only when a counter was raised.
	/// </summary>
	public bool CheckKill(NPCCtl npcCtl)
	{		
		bool returnvalue = false;
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("+++++++++CheckKill: " + npcCtl.name);	
		}
		
		for (int i = 0; i < Kill_TgGroup1.Length; i++) 
		{
			if(Kill_TgGroup1[i] == npcCtl.tableIndex)
			{
				if(CheckKillCnt(Kill_TgGroup1HP[i], npcCtl))
				{	
					returnvalue = true;
					Kill_SucCondition1Cur++;
					npcCtl.isCheckKill = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Kill_SucCondition1Cur: " + Kill_SucCondition1Cur);
						Debug.Log("Kill_SucCondition1: " + Kill_SucCondition1);					
					}
					break;
				}
			}
			else if(Kill_TgGroup2[i] == npcCtl.tableIndex)
			{
				if(CheckKillCnt(Kill_TgGroup2HP[i], npcCtl))
				{	
					returnvalue = true;
					Kill_SucCondition2Cur++;
					npcCtl.isCheckKill = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Kill_SucCondition2Cur: " + Kill_SucCondition2Cur);
						Debug.Log("Kill_SucCondition2: " + Kill_SucCondition2);
					}
					break;
				}
			}
			else if(Kill_TgGroup3[i] == npcCtl.tableIndex)
			{
				if(CheckKillCnt(Kill_TgGroup3HP[i], npcCtl))
				{					
					returnvalue = true;
					Kill_SucCondition3Cur++;
					npcCtl.isCheckKill = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Kill_SucCondition3Cur: " + Kill_SucCondition3Cur);
						Debug.Log("Kill_SucCondition3: " + Kill_SucCondition3);					
					}
					break;
				}
			}
		}
		
		return returnvalue;
	}
	
	//이동시에만 보호 미션 체크
	private bool CheckProtectCnt(int ghp, NPCCtl npcCtl)
	{
		// ghp is not read here; the result is true only while npcCtl is in the MOVE_OK state.
		bool result = false;
		
		if(npcCtl.IsState( NPCCtl.STATE.MOVE_OK ))
		{
			result = true;
		}
		
		return result;
	}

	/// <summary>
	/// Same HP threshold test as CheckKillCnt, applied to protected targets.
	/// </summary>
	private bool CheckProtectDie(int ghp, NPCCtl npcCtl)
	{
		bool result = false;
		
		if(100 == ghp)
		{
			if(npcCtl.hp <= 0)
			{
				result = true;
			}
		}
		else
		{
			if(npcCtl.hp <= Global.GetPercentToValue(TableMgr.npc[npcCtl.tableIndex].HP, ghp))
			{
				result = true;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Counts a protected target when it is in MOVE_OK or has fallen to its HP threshold, testing
	/// MOVE_OK first. Both cases raise the same group counter and set npcCtl.isCheckProtect. Slot
	/// and group order follow CheckKill.
	/// </summary>
	public bool CheckProtect(NPCCtl npcCtl)
	{		
		bool returnvalue = false;
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("-------------------CheckProtect: " + npcCtl.name);	
		}
		
		for (int i = 0; i < Protect_TgGroup1.Length; i++) 
		{
			if(Protect_TgGroup1[i] == npcCtl.tableIndex)
			{			
				if(CheckProtectCnt(Protect_TgGroup1HP[i], npcCtl))
				{					
					Protect_SucCondition1Cur++;
					npcCtl.isCheckProtect = true;
					returnvalue = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Protect_SucCondition1Cur: " + Protect_SucCondition1Cur);
						Debug.Log("Protect_SucCondition1: " + Protect_SucCondition1);
					}					
					break;
				}
				else if(CheckProtectDie(Protect_TgGroup1HP[i], npcCtl))
				{
                    Protect_SucCondition1Cur++;
					npcCtl.isCheckProtect = true;
					returnvalue = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Protect_SucCondition1Cur: " + Protect_SucCondition1Cur);
					}			
					break;
				}
			}
			else if(Protect_TgGroup2[i] == npcCtl.tableIndex)
			{
				if(CheckProtectCnt(Protect_TgGroup2HP[i], npcCtl))
				{					
					Protect_SucCondition2Cur++;
					npcCtl.isCheckProtect = true;
					returnvalue = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Protect_SucCondition2Cur: " + Protect_SucCondition2Cur);
						Debug.Log("Protect_SucCondition2: " + Protect_SucCondition2);
					}
					break;
				}
				else if(CheckProtectDie(Protect_TgGroup2HP[i], npcCtl))
				{
                    Protect_SucCondition2Cur++;
					npcCtl.isCheckProtect = true;
					returnvalue = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Protect_SucCondition2Cur: " + Protect_SucCondition2Cur);                    
					}			
					break;
				}
			}
			else if(Protect_TgGroup3[i] == npcCtl.tableIndex)
			{
				if(CheckProtectCnt(Protect_TgGroup3HP[i], npcCtl))
				{					
					Protect_SucCondition3Cur++;
					npcCtl.isCheckProtect = true;
					returnvalue = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Protect_SucCondition3Cur: " + Protect_SucCondition3Cur);
						Debug.Log("Protect_SucCondition3: " + Protect_SucCondition3);					
					}
					break;
				}
				else if(CheckProtectDie(Protect_TgGroup3HP[i], npcCtl))
				{
                    Protect_SucCondition3Cur++;
					npcCtl.isCheckProtect = true;
					returnvalue = true;
					
					if(Debug.isDebugBuild)
					{
						Debug.Log("Protect_SucCondition3Cur: " + Protect_SucCondition3Cur);                    
					}			
					break;
				}
			}
		}
		
		return returnvalue;
	}

	/// <summary>
	/// Loads mission row idx and must follow Init. The -1 tests on each group's first slot rely on
	/// Init's -1 fill when a group's string is "[]"; the arrays otherwise start as zeros, and a 0
	/// there would switch the mission on. Only mission kinds whose flag equals 1 are loaded.
	/// Landing.isComplete is set true here and cleared only by a met protect mission in
	/// CheckResult.
	/// </summary>
	public void SetCheckResult(int idx)
	{
        if(Debug.isDebugBuild)
        {
		    Debug.Log("MISSION IDX : " + idx);
        }

    	Landing.isComplete = true;
		//이동 미션
		if(TableMgr.mission[idx].Move_OnOff.Equals(1)) 
		{
			Move_OnOff = true;
			Move_TotalPoint = TableMgr.mission[idx].Move_TotalPoint;
			Move_SucCondition = TableMgr.mission[idx].Move_SucCondition;
			Move_SucConditionCur = 0;
			if(Debug.isDebugBuild)
			{
				Debug.Log("이동 미션 있다.");
			}
		}
		if(TableMgr.mission[idx].Kill_OnOff.Equals(1)) 
		{
			ConvertString(ref Kill_TgGroup1, ref TableMgr.mission[idx].Kill_TgGroup1);
			ConvertString(ref Kill_TgGroup1HP, ref TableMgr.mission[idx].Kill_TgGroup1HP);
			// Kill_OnOff turns on only if at least one group names a target. A row whose groups
			// are all "[]" leaves it off even though its flag is 1.
			if(-1 != Kill_TgGroup1[0])
			{
				Kill_OnOff = true;
			}	
			Kill_SucCondition1 = TableMgr.mission[idx].Kill_SucCondition1;
			
			ConvertString(ref Kill_TgGroup2, ref TableMgr.mission[idx].Kill_TgGroup2);
			ConvertString(ref Kill_TgGroup2HP, ref TableMgr.mission[idx].Kill_TgGroup2HP);
			if(-1 != Kill_TgGroup2[0])
			{
				Kill_OnOff = true;
			}	
			Kill_SucCondition2 = TableMgr.mission[idx].Kill_SucCondition2;
			
			ConvertString(ref Kill_TgGroup3, ref TableMgr.mission[idx].Kill_TgGroup3);
			ConvertString(ref Kill_TgGroup3HP, ref TableMgr.mission[idx].Kill_TgGroup3HP);
			if(-1 != Kill_TgGroup3[0])
			{
				Kill_OnOff = true;
			}	
			Kill_SucCondition3 = TableMgr.mission[idx].Kill_SucCondition3;				
			
			if(Debug.isDebugBuild)
			{
				Debug.Log("킬 미션 있다.");
			}
		}
		if(TableMgr.mission[idx].Score_OnOff.Equals(1)) 
		{
			Score_OnOff = true;
			Score_SucCondition = TableMgr.mission[idx].Score_SucCondition;
			Score_SucConditionCur = 0;
			if(Debug.isDebugBuild)
			{
				Debug.Log("점수 미션 있다.");
			}			
		}
		if(TableMgr.mission[idx].Protect_OnOff.Equals(1)) 
		{
			ConvertString(ref Protect_TgGroup1, ref TableMgr.mission[idx].Protect_TgGroup1);
			ConvertString(ref Protect_TgGroup1HP, ref TableMgr.mission[idx].Protect_TgGroup1HP);
			if(-1 != Protect_TgGroup1[0])
			{
				Protect_OnOff = true;
			}	
			Protect_SucCondition1 = TableMgr.mission[idx].Protect_SucCondition1;
			Protect_TotalTarget1 = TableMgr.mission[idx].Protect_TotalTarget1;
			
			ConvertString(ref Protect_TgGroup2, ref TableMgr.mission[idx].Protect_TgGroup2);
			ConvertString(ref Protect_TgGroup2HP, ref TableMgr.mission[idx].Protect_TgGroup2HP);
			if(-1 != Protect_TgGroup2[0])
			{
				Protect_OnOff = true;
			}	
			Protect_SucCondition2 = TableMgr.mission[idx].Protect_SucCondition2;
			Protect_TotalTarget2 = TableMgr.mission[idx].Protect_TotalTarget2;
			
			ConvertString(ref Protect_TgGroup3, ref TableMgr.mission[idx].Protect_TgGroup3);
			ConvertString(ref Protect_TgGroup3HP, ref TableMgr.mission[idx].Protect_TgGroup3HP);
			if(-1 != Protect_TgGroup3[0])
			{
				Protect_OnOff = true;
			}	
			Protect_SucCondition3 = TableMgr.mission[idx].Protect_SucCondition3;
			Protect_TotalTarget3 = TableMgr.mission[idx].Protect_TotalTarget3;							
		
			if(Debug.isDebugBuild)
			{
				Debug.Log("보호 미션 있다.");
				
				for (int i = 0; i < Protect_TgGroup1.Length; i++) 
				{					
					Debug.Log("Protect_TgGroup1: " + Protect_TgGroup1[i]);
					Debug.Log("Protect_TgGroup1HP: " + Protect_TgGroup1HP[i]);
				}								
				
				for (int i = 0; i < Protect_TgGroup1.Length; i++) 
				{					
					Debug.Log("Protect_TgGroup2: " + Protect_TgGroup2[i]);
					Debug.Log("Protect_TgGroup2HP: " + Protect_TgGroup2HP[i]);
				}			
				
				for (int i = 0; i < Protect_TgGroup1.Length; i++) 
				{
					Debug.Log("Protect_TgGroup3: " + Protect_TgGroup3[i]);
					Debug.Log("Protect_TgGroup3HP: " + Protect_TgGroup3HP[i]);
				}			
			}
		}	
		
		//아이템 드랍 정보 
		ConvertString(ref DropItem_ItemIndex, ref TableMgr.mission[idx].DropItem_ItemIndex);
		// Drop data is parsed for every mission, whatever its mission flags say.
		ConvertString(ref DropItem_Count, ref TableMgr.mission[idx].DropItem_Count);
		ConvertString(ref DropItem_NPC, ref TableMgr.mission[idx].DropItem_NPC);
		
		if(Debug.isDebugBuild)
		{		
			for (int i = 0; i < DropItem_ItemIndex.Length; i++) 
			{							
				Debug.Log("DropItem_ItemIndex: " + DropItem_ItemIndex[i]);
				Debug.Log("DropItem_Count: " + DropItem_Count[i]);
				Debug.Log("DropItem_NPC: " + DropItem_NPC[i]);
			}							
		}
		
		//확률로 넣도록 수정
		SetDropItem();
        
		//NPC hp바에 아이콘 표시
		SetMark();
	}
		
	/// <summary>
	/// Asks every NPC in all three lists to refresh its icon. NPCs added after SetCheckResult has
	/// run get neither this nor a drop item.
	/// </summary>
	public void SetMark()
	{
		for (int i = 0; i < npc0.Count; i++) 
		{
			npc0[i].CheckIcon();
		}
		
		for (int i = 0; i < npc1.Count; i++) 
		{
			npc1[i].CheckIcon();
		}
		
		for (int i = 0; i < npc2.Count; i++) 
		{
			npc2[i].CheckIcon();
		}
	}
 	
	//미션 달성 여부 판별		 
	public void CheckResult()
	{
		// Nothing is checked while the result screen is already up or the game is paused, so calls
		// made after the end do nothing.
		if(TagMgr.GameUIMgr.isResult)
		{
			return ;
		}
		
		if(TagMgr.GameMgr.isPause)
		{
			return;
		}
		
		//이동 미션 달성
		bool ce1;
		//킬미션 달성
		bool ce2;
		//점수미션 달성		
		bool ce3;
		//보호미션 달성		
		bool ce4;
		
		// For move, kill and score, a mission that is off counts as met. A mission that becomes
		// met clears its OnOff flag, so it stays met on later calls even if its counters change.
		if(Move_OnOff)
		{
			if( Move_SucCondition <= Move_SucConditionCur)
			{
				ce1 = true;
				Move_OnOff = false;				
			}
			else
			{
				ce1 = false;
			}
		}
		else
		{
			ce1 = true;
		}				
			
		if(Kill_OnOff)
		{
			// All three kill groups must reach their targets, and a group whose target is 0 passes
			// at once. Example: targets 3, 0, 0 with counters 3, 0, 0 give ce2 true.
			if( Kill_SucCondition1 <= Kill_SucCondition1Cur && Kill_SucCondition2 <= Kill_SucCondition2Cur && Kill_SucCondition3 <= Kill_SucCondition3Cur)
			{
				ce2 = true;
				Kill_OnOff = false;				
			}
			else
			{
				ce2 = false;
			}	
		}
		else
		{
			ce2 = true;
		}		
		
		if(Score_OnOff)
		{
			if( Score_SucCondition <= Score_SucConditionCur)
			{
				ce3 = true;
				Score_OnOff = false;				
			}
			else
			{
				ce3 = false;
			}	
		}
		else
		{
			ce3 = true;
		}				
		
		if(Protect_OnOff)
		{
			// Only groups with a positive target take part, and any one reaching its target is
			// enough. That ends the run at once with Landing.isComplete false, skipping
			// MissionUpdate and the end test below.
			if
			(
				0<Protect_SucCondition1 && Protect_SucCondition1 <= Protect_SucCondition1Cur 
				|| 
				0<Protect_SucCondition2 && Protect_SucCondition2 <= Protect_SucCondition2Cur 
				|| 
				0<Protect_SucCondition3 && Protect_SucCondition3 <= Protect_SucCondition3Cur
			)
			{
				ce4 = true;
				
				Landing.isComplete = false;				
				TagMgr.GameUIMgr.isResult = true;	
				
				TagMgr.GameUIMgr.InGame_GoLanding();	
			
				return;
			}
			else
			{
				ce4 = false;
			}	
		}
		else
		{
			ce4 = true;
		}				
					
		// MissionClear is updated on every call that gets this far, before the end test.
		TagMgr.MissionClear.MissionUpdate();
		
		//다 완료했거나 전비기 파괴 됐으면 
		if( (ce1 && ce2 && ce3 && ce4) || TagMgr.AirplaneCtl.hp <= 0)
		{				
			// isResult is set before InGame_GoLanding, which also makes later CheckResult calls
			// return at once.
			TagMgr.GameUIMgr.isResult = true;							
			TagMgr.GameUIMgr.InGame_GoLanding();						
		}
	}
	
	//int array 값들 -1로 초기화
	private void InitIntArray(ref int[] arr)
	{
		// -1 is the unused-slot marker that SetCheckResult and SetDropItem test for.
		for (int i = 0; i < arr.Length; i++) 
		{			
			arr[i] = -1;
		}
	}
	
	/// <summary>
	/// Resets counters to 0, every slot array to -1 and all mission flags to off, and replaces the
	/// three NPC lists with new empty ones. cnt must already have been created by Load.
	/// </summary>
	public void Init()
	{
		for (int i = 0; i < Objects.Length; i++) 
		{
			cnt[i] = 0;
		}
		
		Move_OnOff = false;	
		Move_TotalPoint = 0;		
		Move_SucCondition = 0;
		Move_SucConditionCur = 0;		
		
		Kill_OnOff = false;
		InitIntArray(ref Kill_TgGroup1);
		InitIntArray(ref Kill_TgGroup1HP);
		Kill_TotalTarget1 = 0;
		Kill_SucCondition1 = 0;
		Kill_SucCondition1Cur = 0;
		InitIntArray(ref Kill_TgGroup2);
		InitIntArray(ref Kill_TgGroup2HP);
		Kill_TotalTarget2 = 0;	
		Kill_SucCondition2 = 0;
		Kill_SucCondition2Cur = 0;
		InitIntArray(ref Kill_TgGroup3);
		InitIntArray(ref Kill_TgGroup3HP);
		Kill_TotalTarget3 = 0;
		Kill_SucCondition3 = 0;
		Kill_SucCondition3Cur = 0;
		
		Score_OnOff = false;
		Score_SucCondition = 0;	
		
		Protect_OnOff = false;
		InitIntArray(ref Protect_TgGroup1);
		InitIntArray(ref Protect_TgGroup1HP);
		Protect_TotalTarget1 = 0;
		Protect_SucCondition1 = 0;
		Protect_SucCondition1Cur = 0;
		InitIntArray(ref Protect_TgGroup2);
		InitIntArray(ref Protect_TgGroup2HP);
		Protect_TotalTarget2 = 0;
		Protect_SucCondition2 = 0;
		Protect_SucCondition2Cur = 0;
		InitIntArray(ref Protect_TgGroup3);
		InitIntArray(ref Protect_TgGroup3HP);
		Protect_TotalTarget3 = 0;
		Protect_SucCondition3 = 0;
		Protect_SucCondition3Cur = 0;
		
		//아이템 드랍 정보 
		InitIntArray(ref DropItem_ItemIndex);
		InitIntArray(ref DropItem_Count);
		InitIntArray(ref DropItem_NPC);
		
		for (int i = 0; i < npc0.Count; i++) 
		{
			npc0.RemoveAt(i);
		}
		npc0 = null;
		npc0 = new List<NPCCtl>();
			
		for (int i = 0; i < npc1.Count; i++) 
		{
			npc1.RemoveAt(i);
		}
		npc1 = null;
		npc1 = new List<NPCCtl>();
			
		for (int i = 0; i < npc2.Count; i++) 
		{
			npc2.RemoveAt(i);
		}
		npc2 = null;
		npc2 = new List<NPCCtl>();		
	}
	
	
	/// <summary>
	/// idx must lie within the length of Objects that Load used to size cnt.
	/// </summary>
	public void AddCnt(int idx)
	{
		cnt[idx]++;
	}	
}
