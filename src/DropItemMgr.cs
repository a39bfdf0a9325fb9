/*
 * Tracks items picked up during a mission: per-index pickup counts plus running gold, Mmoney and
 * BP totals taken from the consumable item table. Move-point pickups are also reported to the NPC
 * manager's mission check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


// 드랍아이템 타입	: 0 = 빌드 킬 포인트 타입 	(Build_kill_point)
//								: 1 = 돈 타입				(Gold)
//								: 2 = 체력 타입				(Hp)
// 아이템 테이블 타입 : 0 = 소모성 아이템			(item_consumable)
//									: 1 = 기체 아이템				(item_aircraft)
//									: 2 = 무기 아이템				(item_weapon)
public class DropItemMgr : ResourceManager<DropItemMgr>
{
	public const int MOVE_POINT_IDX = 0;
	
	public List<DropItemCtl> dropItem;
	[System.NonSerialized]
	public int[] cnt;

	[System.NonSerialized]
	public int gold;
	[System.NonSerialized]
	public int Mmoney;
	[System.NonSerialized]
	public int BP;
	
	protected override IEnumerator Load(bool loadAll = true)
	{
		yield return StartCoroutine(base.Load ());

		// cnt is sized here from the loaded object count, so Init and AddCnt work only after Load
		// has finished.
		cnt = new int[Objects.Length];
		dropItem = new List<DropItemCtl>();
	}
	
	public void Init()
	{
		for(int i = 0; i < Objects.Length; ++i)
			cnt[i] = 0;
			
		gold = Mmoney = BP = 0;
		for(int i = 0; i < dropItem.Count; ++i )
			dropItem.RemoveAt(i);
		dropItem = null;
		dropItem = new List<DropItemCtl>();
	}
	
	public void AddCnt(int idx)
	{
		cnt[idx]++;
		// Example: two pickups of an index whose table row has Gold 10 leave cnt at 2 and add 20
		// to gold.
		gold += TableMgr.item_consumable[idx].Gold;
		Mmoney += TableMgr.item_consumable[idx].Mmoney;
		BP += TableMgr.item_consumable[idx].BP;

		// Index 0 counts toward the move objective only while that objective is switched on.
		if(TagMgr.NPCMgr.Move_OnOff && idx == MOVE_POINT_IDX)
		{
			TagMgr.NPCMgr.Move_SucConditionCur++;
			Debug.Log ("Move_SucCondition: " + TagMgr.NPCMgr.Move_SucCondition);
			Debug.Log ("Move_SucConditionCur: " + TagMgr.NPCMgr.Move_SucConditionCur);
			TagMgr.NPCMgr.CheckResult();
		}


		if(Debug.isDebugBuild)
		{
			Debug.Log("gold : " + gold );
			Debug.Log("Mmoney : " + Mmoney );
			Debug.Log("BP : " + BP );
		}
	}
}
