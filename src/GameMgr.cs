/*
 * Drives the loading of a mission scene. Start sets frame and sleep options, applies test
 * overrides and runs Loading. Loading loads the tables and any missing manager, builds terrain,
 * skybox and spawn spots from the current mission row, and places the player airplane and camera
 * at the start spot. It then loads the UI scene additively and starts the BGM. Each stage waits a
 * frame, and bLoadingComplete turns true only at the end, with time frozen.
 */
using UnityEngine;
using System.Collections;

public class GameMgr : MonoBehaviour 
{
	/// <summary>
	/// missionIndexTest applies only in debug builds or the tutorial, while fighterIndexTest
	/// applies whenever it is not -1.
	/// </summary>
	public int missionIndexTest = -1;
	public int fighterIndexTest = -1;
	
	private GameObject terrainCtlObj;

	private GameObject spotCtlObj;
	
	private GameObject airplaneCtlObj;
	
	private Transform startPoint;

	[System.NonSerialized]
	public bool bLoadingComplete;

	[System.NonSerialized]
	public bool isPause = true;

	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;

		if( Debug.isDebugBuild || MainUIMgr.isTutorial )
		{
			if( missionIndexTest != -1 )
			{
				MissionInfoCtl.mSelectIdx = 0;
				EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = missionIndexTest;
			}
		}
		TagMgr.GameMgr = this;

		StartCoroutine( Loading() );
	}

	IEnumerator	Loading()
	{
		bLoadingComplete = false;

		TableMgr.LoadAll();

		// A manager is loaded only if TagMgr has none registered, so managers already present are
		// reused.
		if( TagMgr.TerrainMgr == null )
			yield return StartCoroutine( SingletonGO2<TerrainMgr>.LoadManager( false ) );

		if( TagMgr.SpotMgr == null )
			yield return StartCoroutine( SingletonGO2<SpotMgr>.LoadManager( false ) );

		if( TagMgr.SoundMgr == null )
			yield return StartCoroutine( SingletonGO2<SoundMgr>.LoadManager( true ) );

		if( TagMgr.SkyBoxMgr == null )
			yield return StartCoroutine( SingletonGO<SkyBoxMgr>.LoadManager( ) );
		if( TagMgr.NPCMgr == null )
			yield return StartCoroutine( SingletonGO2<NPCMgr>.LoadManager( false ) );

		if( TagMgr.EtcMgr == null )
			yield return StartCoroutine( SingletonGO2<EtcMgr>.LoadManager( true ) );

		if( TagMgr.EffectMgr == null )
			yield return StartCoroutine( SingletonGO2<EffectMgr>.LoadManager( true ) );

		if( TagMgr.DropItemMgr == null )
			yield return StartCoroutine( SingletonGO2<DropItemMgr>.LoadManager( true ) );
	
		if( TagMgr.BulletMgr == null )
			yield return StartCoroutine( SingletonGO2<BulletMgr>.LoadManager( true ) );
		
		if( TagMgr.AirplaneMgr == null )
			yield return StartCoroutine( SingletonGO2<AirplaneMgr>.LoadManager( true ) );
		
		TagMgr.NPCMgr.Init();
		yield return new WaitForEndOfFrame();

		// Must come after the DropItemMgr load, because Init writes into the cnt array that Load
		// allocates.
		TagMgr.DropItemMgr.Init();

		// A terrain already in the scene is used as is; otherwise one is built from the mission's
		// Mission_Terrain index.
		terrainCtlObj = GameObject.FindGameObjectWithTag("TerrainCtl");
		if( terrainCtlObj == null )
		{
			int terrainIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Terrain;
			terrainCtlObj = TagMgr.TerrainMgr.Create( terrainIdx );
			TagMgr.TerrainCtl = terrainCtlObj.GetComponent<TerrainCtl>();
		}
		yield return new WaitForEndOfFrame();

		// The skybox is skipped when the mission index is out of range or the mission's skybox
		// index is -1.
		if( EpisodeCtl.CurrentMissionIdx() > -1 && EpisodeCtl.CurrentMissionIdx() < TableMgr.mission.Count
		&& TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_skybox > -1 )
		{
			TagMgr.SkyBoxMgr.Create( TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_skybox );
		}
			
		yield return new WaitForEndOfFrame();
		spotCtlObj = GameObject.FindGameObjectWithTag("SpotCtl");
		if( spotCtlObj == null )
		{
			int spotIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Spot;
			
			spotCtlObj = TagMgr.SpotMgr.Create( spotIdx );
			
		}
		TagMgr.SpotCtl = spotCtlObj.GetComponent<SpotCtl>();
		
		Spot[] spots = TagMgr.SpotCtl.GetSpots();
		if( spots != null )
		{
			for( int i = 0; i < spots.Length; ++i )
			{
				if( Debug.isDebugBuild )
				{
					Debug.Log("TYPE: " + spots[i].type );
					Debug.Log("INDEX: " + spots[i].index );
				}

				// Only spots whose spawn time is -1 are handled here; all others are skipped.
				if( spots[i].spawnTime != -1 )
				{
					continue;
				}

				// Type 1 spawns an NPC that starts moving when the spot has a move position, type
				// 0 marks the player start, type 3 places a drop item, and any other type is
				// ignored.
				if( spots[i].type == 1 )
				{
					GameObject npcObj = TagMgr.NPCMgr.Create( spots[i].index, spots[i].transform.position, spots[i].transform.rotation );
					if( npcObj != null )
					{
						NPCCtl npc = npcObj.GetComponent<NPCCtl>();

						if( null != spots[i].movePosition )
						{
							npc.nextMovePos = spots[i].movePosition;
							npc.SetState( NPCCtl.STATE.MOVE );
						}
					}
					else
						Debug.Log( "NPC CREATE ERRER!!" );
				}
				else if( spots[i].type == 0 )
				{
					startPoint = spots[i].transform;
				}
				else if( spots[i].type == 3 )
				{
					TagMgr.DropItemMgr.Create( spots[i].index, spots[i].transform.position, spots[i].transform.rotation );
				}//if

				
			}
		}

		yield return new WaitForEndOfFrame();
		airplaneCtlObj = GameObject.FindGameObjectWithTag("AirplaneCtl");
		// Without a scene airplane, one is created from fighterIndexTest or MainPivot.selectIdx;
		// in both cases it is registered and moved to the start spot.
		if( airplaneCtlObj == null )
		{
			if( fighterIndexTest != -1 )
				airplaneCtlObj = TagMgr.AirplaneMgr.Create( fighterIndexTest );
			else
			{
				airplaneCtlObj = TagMgr.AirplaneMgr.Create( MainPivot.selectIdx );
				Debug.Log("MainPivot.selectIdx: " + MainPivot.selectIdx );
			}
			TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();
			TagMgr.AirplaneCtl.SetPosRot( startPoint );
		}
		else
		{
			TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();
			TagMgr.AirplaneCtl.SetPosRot( startPoint );
		}
		yield return new WaitForEndOfFrame();
		TagMgr.CameraCtl.SetPosRot( startPoint );

		yield return new WaitForEndOfFrame();		
		// The UI scene is loaded additively so this scene stays, and the loop waits until it is
		// fully loaded.
		AsyncOperation async = Application.LoadLevelAdditiveAsync("GameUIScene");
		while (!async.isDone) { yield return true; }

		yield return new WaitForEndOfFrame();
		if(TagMgr.LoadingMgr != null)
		{
			Destroy( TagMgr.LoadingMgr.gameObject );
			TagMgr.LoadingMgr = null;
			yield return new WaitForEndOfFrame();
		}

		TagMgr.NPCMgr.SetCheckResult( EpisodeCtl.CurrentMissionIdx() );

		yield return new WaitForEndOfFrame();		
		// Map setup and BGM come only after the UI scene has finished loading.
		TagMgr.Map.Init();
		
		yield return new WaitForEndOfFrame();		
		TagMgr.SoundMgr.PlaySoundBGMIngame();
		
		yield return new WaitForEndOfFrame();		
		bLoadingComplete = true;

		if( Debug.isDebugBuild )
		{
			Debug.Log("Loading() End");
		}

		// Loading ends with time frozen at scale 0, matching isPause starting as true.
		Time.timeScale = 0.0f;

	}
}
