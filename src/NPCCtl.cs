using UnityEngine;

// An NPC of the mission: table values, hp bar and objective icons, the walk to its move point, its
// weapon that shoots at the fighter in range, and the bullet hits whose kill or loss reaches NPCMgr
// (objectives, counts, score, result).
public class NPCCtl : MonoBehaviour
{
	public enum STATE
	{
		IDLE,
		MOVE,
		MOVE_OK,
		DIE,
	}

	public int tableIndex = -1;
	public NpcHpBar hpBar;
	public GameObject killIcon;
	public GameObject protectIcon;

	[System.NonSerialized]
	public int hp;
	[System.NonSerialized]
	public bool isCheckKill = false;
	[System.NonSerialized]
	public bool isCheckProtect = false;
	[System.NonSerialized]
	public Transform nextMovePos;

	private STATE state = STATE.IDLE;
	private int dropBoxIdx = -1;
	private float fireTime;			// seconds to the next shot

	void Awake()
	{
		hp = TableMgr.npc[tableIndex].HP;

		switch( TableMgr.npc[tableIndex].Group )
		{
		case 0:
			TagMgr.NPCMgr.npc0.Add( this );
			break;
		case 1:
			TagMgr.NPCMgr.npc1.Add( this );
			break;
		default:
			TagMgr.NPCMgr.npc2.Add( this );
			break;
		}
	}

	public void SetState( STATE s )
	{
		state = s;
	}

	public bool IsState( STATE s )
	{
		return state == s;
	}

	// Shows which objective this NPC belongs to.
	public void CheckIcon()
	{
		NPCMgr mgr = TagMgr.NPCMgr;
		bool kill = false;
		bool protect = false;
		for( int i = 0; i < mgr.Kill_TgGroup1.Length; i++ )
		{
			if( mgr.Kill_TgGroup1[i] == tableIndex || mgr.Kill_TgGroup2[i] == tableIndex || mgr.Kill_TgGroup3[i] == tableIndex )
				kill = true;
			if( mgr.Protect_TgGroup1[i] == tableIndex || mgr.Protect_TgGroup2[i] == tableIndex || mgr.Protect_TgGroup3[i] == tableIndex )
				protect = true;
		}
		killIcon.SetActive( kill );
		protectIcon.SetActive( protect );
	}

	// idx is a row of ItemDropBox; the item is rolled when the NPC dies.
	public void SetItemDropRate( int idx )
	{
		dropBoxIdx = idx;
	}

	void Update()
	{
		if( TagMgr.GameMgr.isPause )
			return;

		Fire();
		if( !IsState( STATE.MOVE ) || null == nextMovePos )
			return;

		Vector3 way = nextMovePos.position - transform.position;
		float step = TableMgr.npc[tableIndex].MoveSpeed * Time.deltaTime;
		if( way.magnitude <= step )
		{
			transform.position = nextMovePos.position;
			SetState( STATE.MOVE_OK );
			if( !isCheckProtect && TagMgr.NPCMgr.CheckProtect( this ) )
				TagMgr.NPCMgr.CheckResult();
		}
		else
		{
			transform.position += way.normalized * step;
		}
	}

	// Weapon 1 shoots at the fighter in its range: a shot hits by its accuracy less the fighter's
	// avoidability, never while the fighter evades, and a fighter without hp fails the mission.
	void Fire()
	{
		TableMgr.NPC npc = TableMgr.npc[tableIndex];
		AirplaneCtl airplane = TagMgr.AirplaneCtl;
		fireTime -= Time.deltaTime;
		if( npc.Weapon1 < 0 || fireTime > 0 || Vector3.Distance( transform.position, airplane.transform.position ) > npc.W1Range )
			return;

		fireTime = 1f / npc.W1RateOfFire;
		TagMgr.EffectMgr.Create( TableMgr.npcWeapon[npc.Weapon1].FireEffectLink, transform.position );
		if( airplane.AvoidabilityTime > 0 || Random.Range( 0, 100 ) >= npc.W1Accuracy - TableMgr.fighter[airplane.tableIndex].Avoidability )
			return;

		airplane.hp -= npc.W1DPower;
		if( airplane.hp <= 0 )
		{
			airplane.hp = 0;
			Landing.isComplete = false;
			TagMgr.NPCMgr.CheckResult();
		}
	}

	protected void CollisionEnter( string name )
	{
		// NPCs with an NPCBase take their hits there.
		if( IsState( STATE.DIE ) || !TagMgr.isBullet( name ) || null != GetComponent<NPCBase>() )
			return;

		hp -= (int)TableMgr.GetAirplaneData( TagMgr.AirplaneCtl.tableIndex, TableMgr.eRESEARCH_TYPE.BULLET_POWER );
		hpBar.SetBar( hp < 0 ? 0 : hp, TableMgr.npc[tableIndex].HP );

		bool check = false;
		if( !isCheckKill && TagMgr.NPCMgr.CheckKill( this ) )
			check = true;
		if( !isCheckProtect && TagMgr.NPCMgr.CheckProtect( this ) )
			check = true;

		if( hp <= 0 )
		{
			Die();
			check = true;
		}
		else
		{
			TagMgr.EffectMgr.Create( 20, transform.position );
		}

		if( check )
			TagMgr.NPCMgr.CheckResult();
	}

	void Die()
	{
		TableMgr.NPC npc = TableMgr.npc[tableIndex];
		SetState( STATE.DIE );

		TagMgr.NPCMgr.AddCnt( tableIndex );
		TagMgr.NPCMgr.AddDScore( npc.DScore );
		switch( npc.Class )
		{
		case 0:
			NPCMgr.InfantryKilled++;
			break;
		case 1:
			NPCMgr.AircraftsDestroyed++;
			break;
		case 2:
			NPCMgr.VehiclesDestroyed++;
			break;
		default:
			NPCMgr.BuildingsDestroyed++;
			break;
		}

		if( dropBoxIdx > -1 )
		{
			int[] rates = TableMgr.itemDropBox[dropBoxIdx].ItemDropRate_Index;
			for( int i = 0; i < rates.Length; i++ )
			{
				if( rates[i] > -1 && Random.Range( 0, 100 ) < TableMgr.itemDropRate[rates[i]].Rate )
				{
					TagMgr.DropItemMgr.Create( TableMgr.itemDropRate[rates[i]].Item, transform.position, transform.rotation );
					break;
				}
			}
		}

		TagMgr.EffectMgr.Create( npc.DieEffect, transform.position );
		TagMgr.SoundMgr.PlaySoundEff( npc.DieSound );
		DestroyObject( gameObject );
	}

	protected void OnTriggerEnter( Collider other )
	{
		CollisionEnter( other.transform.tag );
	}

	protected void OnCollisionEnter( Collision other )
	{
		CollisionEnter( other.transform.tag );
	}
}
