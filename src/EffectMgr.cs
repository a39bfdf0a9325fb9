/*
 * Spawns effect prefabs loaded by the ResourceManager base at a position with no rotation. Create
 * removes the instance after two seconds and CreateDontDelete leaves it alive. CreateEx checks the
 * index, loads the prefab on demand and then spawns a two-second instance.
 */
using UnityEngine;

public class EffectMgr : ResourceManager<EffectMgr>
{
	public GameObject[] effects;
	/// <summary>
	/// Names one hundred effect slots, TYPE_000 to TYPE_099, numbered 0 to 99.
	/// </summary>
	public enum TYPE
	{
		TYPE_000 = 0,
		TYPE_001,
		TYPE_002,
		TYPE_003,
		TYPE_004,
		TYPE_005,
		TYPE_006,
		TYPE_007,
		TYPE_008,
		TYPE_009,
		TYPE_010,
		TYPE_011,
		TYPE_012,
		TYPE_013,
		TYPE_014,
		TYPE_015,
		TYPE_016,
		TYPE_017,
		TYPE_018,
		TYPE_019,
		TYPE_020,
		TYPE_021,
		TYPE_022,
		TYPE_023,
		TYPE_024,
		TYPE_025,
		TYPE_026,
		TYPE_027,
		TYPE_028,
		TYPE_029,
		TYPE_030,
		TYPE_031,
		TYPE_032,
		TYPE_033,
		TYPE_034,
		TYPE_035,
		TYPE_036,
		TYPE_037,
		TYPE_038,
		TYPE_039,
		TYPE_040,
		TYPE_041,
		TYPE_042,
		TYPE_043,
		TYPE_044,
		TYPE_045,
		TYPE_046,
		TYPE_047,
		TYPE_048,
		TYPE_049,
		TYPE_050,
		TYPE_051,
		TYPE_052,
		TYPE_053,
		TYPE_054,
		TYPE_055,
		TYPE_056,
		TYPE_057,
		TYPE_058,
		TYPE_059,
		TYPE_060,
		TYPE_061,
		TYPE_062,
		TYPE_063,
		TYPE_064,
		TYPE_065,
		TYPE_066,
		TYPE_067,
		TYPE_068,
		TYPE_069,
		TYPE_070,
		TYPE_071,
		TYPE_072,
		TYPE_073,
		TYPE_074,
		TYPE_075,
		TYPE_076,
		TYPE_077,
		TYPE_078,
		TYPE_079,
		TYPE_080,
		TYPE_081,
		TYPE_082,
		TYPE_083,
		TYPE_084,
		TYPE_085,
		TYPE_086,
		TYPE_087,
		TYPE_088,
		TYPE_089,
		TYPE_090,
		TYPE_091,
		TYPE_092,
		TYPE_093,
		TYPE_094,
		TYPE_095,
		TYPE_096,
		TYPE_097,
		TYPE_098,
		TYPE_099
	}
	public GameObject Create( int effectIdx, Vector3 pos )
	{
		GameObject obj = Create( effectIdx, pos, Quaternion.identity );
		Destroy( obj, 2.0f );
		return obj;
	}

	public GameObject CreateEx( int effectIdx, Vector3 pos )
	{
		// The index must lie inside Objects and its table entry needs a path; otherwise an error
		// is logged and null is returned.
		if( effectIdx < Objects.Length && effectIdx >= 0 && !string.IsNullOrEmpty( list[effectIdx].path ) )
		{
			// A prefab not loaded yet is fetched now, so this also works for prefabs the initial
			// load skipped.
			if( Objects[effectIdx] == null )
			{
				LoadObject (effectIdx);
			}//if
			GameObject obj = (GameObject)Instantiate( Objects[effectIdx] );
			obj.transform.position = pos;
			Destroy( obj, 2.0f );
			return obj;
		}
		else
		{
			Debug.Log ("Effect Create Idx Error!:: " + effectIdx.ToString() );
			return null;
		}
	}

	public GameObject CreateDontDelete( int effectIdx, Vector3 pos )
	{
		return Create( effectIdx, pos, Quaternion.identity );
	}
}
