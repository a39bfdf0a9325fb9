using UnityEngine;

// The player's fighter: its table values (with research), ammunition, and the flight that the
// virtual pad or the tilt steers through SetRotX / SetRotY.
public class AirplaneCtl : MonoBehaviour
{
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

	void Awake()
	{
		hp = (int)TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.HP );
		bombLoad = bombCnt = (int)TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.BOMB_LOAD );
		rocketLoad = missileCnt = (int)TableMgr.GetAirplaneData( tableIndex, TableMgr.eRESEARCH_TYPE.ROCKET_LOAD );
		TurnRate = TableMgr.fighter[tableIndex].TurnRate;
		speed = TableMgr.fighter[tableIndex].TopSpeed;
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
	}
}
