using UnityEngine;
using System.Collections;

// The player's fighter: its table values (with research), ammunition, the flight that the
// virtual pad or the tilt steers through SetRotX / SetRotY, and the gun that fires while in play.
public class AirplaneCtl : MonoBehaviour
{
	const float BULLET_SPEED = 500f;	// over the fighter's own speed

	public int tableIndex = -1;

	[System.NonSerialized]
	public int hp;
	[System.NonSerialized]
	public int bombCnt;
	[System.NonSerialized]
	public int bombLoad;
	[System.NonSerialized]
	public int missileCnt;
	[System.NonSerialized]
	public int rocketLoad;
	[System.NonSerialized]
	public float AvoidabilityTime;	// seconds of evasion left (item)
	[System.NonSerialized]
	public float TurnRate;			// degrees a second at full stick
	[System.NonSerialized]
	public Vector3 m_vRot;			// pitch and yaw of the flight

	private float speed;
	private float rotX;
	private float rotY;
	private float fireRate;			// shots a second
	private float fireTime;			// seconds to the next shot

	void Awake()
	{
		hp = (int)TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.HP );
		bombLoad = bombCnt = (int)TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.BOMB_LOAD );
		rocketLoad = missileCnt = (int)TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.ROCKET_LOAD );
		TurnRate = TableMgr.fighter[tableIndex].TurnRate;
		speed = TableMgr.fighter[tableIndex].TopSpeed;
		fireRate = TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.FIRE_RATE );
	}

	public bool isGroup( int group )
	{
		return TableMgr.fighter[tableIndex].Group == group;
	}

	public void SetPosRot( Transform t )
	{
		transform.position = t.position;
		transform.rotation = t.rotation;
		m_vRot = t.eulerAngles;
		if( m_vRot.x > 180 )
			m_vRot.x -= 360;
	}

	public void SetRotX( float x )
	{
		rotX = x;
	}

	public void SetRotY( float y )
	{
		rotY = y;
	}

	// The pose at the start of play is neutral: no turn until the pad or the device moves.
	public void InitAcceleration()
	{
		rotX = 0;
		rotY = 0;
	}

	void Update()
	{
		if( TagMgr.GameMgr == null || TagMgr.GameMgr.isPause )
			return;

		m_vRot.x = Mathf.Clamp( m_vRot.x + rotX * Time.deltaTime, -80, 80 );
		m_vRot.y += rotY * Time.deltaTime;
		transform.rotation = Quaternion.Euler( m_vRot.x, m_vRot.y, 0 );
		transform.position += transform.forward * speed * Time.deltaTime;

		if( AvoidabilityTime > 0 )
			AvoidabilityTime -= Time.deltaTime;

		fireTime -= Time.deltaTime;
		if( fireTime <= 0 )
		{
			fireTime += 1f / fireRate;
			StartCoroutine( Fire() );
		}
	}

	// A bullet flies ahead of the fighter and is gone past the gun's range.
	IEnumerator Fire()
	{
		GameObject bullet = TagMgr.BulletMgr.Create( 0, transform.position, transform.rotation );
		float bulletSpeed = speed + BULLET_SPEED;
		for( float flown = 0; flown < TableMgr.fighter[tableIndex].BulletRange; flown += bulletSpeed * Time.deltaTime )
		{
			bullet.transform.position += bullet.transform.forward * bulletSpeed * Time.deltaTime;
			yield return null;
		}
		Destroy( bullet );
	}
}
