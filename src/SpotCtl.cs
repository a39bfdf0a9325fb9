using UnityEngine;

public class SpotCtl : MonoBehaviour
{
	// Remaining time of the mission, counted down by MissionTimer.
	[System.NonSerialized]
	public float LimitedTime;

	private float playTime;
	private Spot[] spots;
	private bool[] spawned;

	void Awake()
	{
		TagMgr.SpotCtl = this;
	}

	public Spot[] GetSpots()
	{
		if( spots == null )
		{
			spots = gameObject.GetComponentsInChildren<Spot>();
			spawned = new bool[spots.Length];
		}
		return spots;
	}

	// Spots with a spawn time create their NPC or item once that much play time has passed.
	void Update()
	{
		if( TagMgr.GameMgr == null || TagMgr.GameMgr.isPause )
			return;

		playTime += Time.deltaTime;
		GetSpots();
		for( int i = 0; i < spots.Length; ++i )
		{
			if( spawned[i] || spots[i].spawnTime == -1 || spots[i].spawnTime > playTime )
				continue;

			spawned[i] = true;
			if( spots[i].type == 1 )
			{
				GameObject npcObj = TagMgr.NPCMgr.Create( spots[i].index, spots[i].transform.position, spots[i].transform.rotation );
				if( npcObj != null && null != spots[i].movePosition )
				{
					NPCCtl npc = npcObj.GetComponent<NPCCtl>();
					npc.nextMovePos = spots[i].movePosition;
					npc.SetState( NPCCtl.STATE.MOVE );
				}
			}
			else if( spots[i].type == 3 )
			{
				TagMgr.DropItemMgr.Create( spots[i].index, spots[i].transform.position, spots[i].transform.rotation );
			}
		}
	}
}
