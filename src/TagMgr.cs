/*
 * Each field holds whichever instance last registered itself and stays null until then, so readers
 * check before use, as SpotCtl does with GameMgr. SingletonGO.CreateManager fills every public
 * static field whose type equals the manager's type by reflection. A new field of a manager type
 * is therefore set without further code. Nothing here clears a field when its object is destroyed;
 * a destroyed Unity object then compares equal to null.
 */
using UnityEngine;

// 살아있는 매니저와 컨트롤러를 모아두는 곳
// 각 클래스가 Awake/Start 에서 자신을 등록하고, 매니저는 SingletonGO.LoadManager 가 등록한다.
public class TagMgr
{
	/// <summary>
	/// isAirplane and isBullet compare a tag with these values using ordinary case-sensitive string
	/// equality.
	/// </summary>
	public const string TAG_AIRPLANE = "AirplaneCtl";
	public const string TAG_BULLET = "Bullet";

	// 로비
	public static LogoUIMgr LogoUIMgr;
	public static LoadingMgr LoadingMgr;
	public static MainUIMgr MainUIMgr;
	public static MainPivot MainPivot;
	public static MissionInfoCtl MissionInfoCtl;
	public static CustomCtl CustomCtl;
	public static CampChoice CampChoice;
	public static Profile Profile;
	public static StoreCtl Store;
	/// <summary>
	/// The reflection match in CreateManager goes by field type, not by name, so a field named
	/// differently from its type is still set.
	/// </summary>
	public static Lab lab;
	public static Item_Popup Item_Popup;
	public static RankingCtl RankingCtl;
	public static RankingNationCtl RankingNationCtl;
	public static RankingNationMyCtl RankingNationMyCtl;

	// 서비스
	public static NetworkMgr NetworkMgr;
	public static MyGoogleIABEventListener MyGoogleIABEventListener;
	public static PushNotificationAndroid pushAndroid;

	// 매니저
	public static SoundMgr SoundMgr;
	public static SkyBoxMgr SkyBoxMgr;
	public static AirplaneMgr AirplaneMgr;
	public static EtcMgr EtcMgr;
	public static EffectMgr EffectMgr;
	public static DropItemMgr DropItemMgr;
	public static BulletMgr BulletMgr;
	public static NPCMgr NPCMgr;
	public static TerrainMgr TerrainMgr;
	public static SpotMgr SpotMgr;

	// 게임
	public static GameMgr GameMgr;
	public static GameUIMgr GameUIMgr;
	public static TerrainCtl TerrainCtl;
	public static SpotCtl SpotCtl;
	public static AirplaneCtl AirplaneCtl;
	public static CameraCtl CameraCtl;
	public static Map Map;
	public static MissionClear MissionClear;
	public static MissionTimer MissionTimer;
	public static Pause Pause;
	public static MSCloudCtl MSCloudCtl;

	// 충돌한 상대의 태그가 비행기(플레이어 기체)인지
	public static bool isAirplane(string tag)
	{
		return tag == TAG_AIRPLANE;
	}

	// 충돌한 상대의 태그가 총알인지
	public static bool isBullet(string tag)
	{
		return tag == TAG_BULLET;
	}
}
