using UnityEngine;
using System.Collections.Generic;

// The mini map: a mark for each move point around the player's fighter.
public class Map : MonoBehaviour
{
	public GameObject mark;			// copied for each item
	public float scale = 0.05f;		// map units per world unit

	private List<DropItemCtl> items = new List<DropItemCtl>();

	void Awake()
	{
		TagMgr.Map = this;
	}

	// Takes the move points created while loading, before the map was there.
	public void Init()
	{
		for( int i = 0; i < TagMgr.DropItemMgr.dropItem.Count; i++ )
		{
			AddDropItem( TagMgr.DropItemMgr.dropItem[i] );
		}
	}

	public void AddDropItem( DropItemCtl item )
	{
		if( item == null || items.Contains( item ) )
			return;

		item.mark = (GameObject)Instantiate( mark );
		item.mark.transform.parent = transform;
		item.mark.SetActive( true );
		items.Add( item );
	}

	void LateUpdate()
	{
		if( TagMgr.AirplaneCtl == null )
			return;

		Vector3 center = TagMgr.AirplaneCtl.transform.position;
		for( int i = items.Count - 1; i >= 0; i-- )
		{
			if( items[i] == null )
			{
				items.RemoveAt( i );
				continue;
			}
			Vector3 d = items[i].transform.position - center;
			items[i].mark.transform.localPosition = new Vector3( d.x * scale, d.z * scale, 0 );
		}
	}
}
