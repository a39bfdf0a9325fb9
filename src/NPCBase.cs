/*
 * Handles bullet hits on an NPC: trigger and physics contacts both pass the other object's tag to
 * CollisionEnter, which ignores non-bullets and NPCs already dying.
 */
using UnityEngine;

public class NPCBase : MonoBehaviour {

	protected NPCCtl npcCtl;
	
	// Use this for initialization
	protected void Start ()
	{
		npcCtl = gameObject.GetComponent<NPCCtl>();
	}
	
	// Update is called once per frame
	protected void Update ()
	{
		
	}
	
	protected void CollisionEnter(string name)
	{
		if(TagMgr.isBullet(name))
		{
			if(npcCtl.IsState(NPCCtl.STATE.DIE))
			{
				return;
			}
			// Table index 85 loses 20 hp per hit and dies at 0 or below; every other NPC dies on
			// its first bullet hit.
			if(npcCtl.tableIndex == 85)
			{
				npcCtl.hp -= 20;
				if (npcCtl.hp <= 0)
				{
					TagMgr.NPCMgr.AddCnt(npcCtl.tableIndex);
					npcCtl.SetState(NPCCtl.STATE.DIE);
					// Destroy takes effect at the end of the frame, so transform.position can
					// still be read for the effect.
					DestroyObject(gameObject);
					TagMgr.EffectMgr.Create(5, transform.position);
				}
				else
				{
					TagMgr.EffectMgr.Create(20, transform.position);
				}
			}
			else
			{
				TagMgr.NPCMgr.AddCnt(npcCtl.tableIndex);
				npcCtl.SetState(NPCCtl.STATE.DIE);
				DestroyObject(gameObject);
				TagMgr.EffectMgr.Create(0, transform.position);
			}
		}
	}
	
	protected void OnTriggerEnter(Collider other)
	{
		CollisionEnter(other.transform.tag);
	}
	
	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(other.transform.tag);
	}
}
