/*
 * Follows the object tagged AirplaneCtl each LateUpdate with a damped orbit camera. Yaw and pitch,
 * height above the target, distance behind it, a sideways offset scaled by screen aspect, and the
 * main camera's field of view each ease toward a goal at the rate set by its damping field. The
 * public setters only change those goals, and ViewUpdate closes part of each gap every frame.
 * Start records the initial angles, distance and height as baselines, so the Zoom percentages and
 * rotation offsets are relative to them. Three shake counters add short back-and-forth offsets on
 * top of the damped pose.
 */
using UnityEngine;

public class CameraMgr : MonoBehaviour
{
	/// <summary>
	/// Current distance, eased toward distanceBackup every frame; NonSerialized, so it starts at 5
	/// whatever the inspector holds.
	/// </summary>
	[System.NonSerialized]
	public float distance = 5f;
	public float distanceBackup = 5f;
	public float distanceDamping = 10f;

	public float flv = 45f;
	public float flvDamping = 0.5f;

	public float disShake;
	/// <summary>
	/// Shake phase 0 to 5: phases 0 and 3 pull the camera in and down, 2 and 5 push it out and up,
	/// and 1 and 4 neither move nor halve disShake.
	/// </summary>
	private int disShakeZoomInDefaultOut;

    [System.NonSerialized]
    public float disShake_H = 0.1f;
    [System.NonSerialized]
    public int disShake_H_LeftDefaultRight = 4;
    [System.NonSerialized]
    public float disShake_V = 0.1f;
    [System.NonSerialized]
    public int disShake_V_UpDefaultDown = 4;

    public float width;
    public float height = 1f;
	public float heightDamping = 10f;
	public float widthDamping = 0.5f;

	public float wantedRotationAngleY;
	private float StartRotationAngleY;							// init record
	public float wantedRotationAngleX;
	private float StartRotationAngleX;							// init record

	public float rotationDamping = 10f;							// 旋轉緩衝
	private float currentWidth;

	public GameObject target;
	/// <summary>
	/// Baselines taken once in Start; Zoom, ZoomDistance, ZoomHeight and Shake scale these rather
	/// than the current goals, so repeated calls don't compound.
	/// </summary>
	private float DISTANCE;
	private float HEIGHT;

	public float camChangeHeightDamping = 2f;
	public float camChangeHeightDampingTime;

	// Use this for initialization
	void Start ()
	{
		SetTarget ();

		// init record
		StartRotationAngleY = wantedRotationAngleY = transform.eulerAngles.y;
		StartRotationAngleX = wantedRotationAngleX = transform.eulerAngles.x;

		DISTANCE = distanceBackup;
		HEIGHT = height;
	}
	
	// 職掌攝影機看法
	public void ViewUpdate()
	{
		SetTarget();

		if (target == null)	return;					// 行為表現初始化會讀入角色

		float wantedHeight = target.transform.position.y + this.height;
		float currentRotationAngleY = transform.eulerAngles.y;
		float currentRotationAngleX = transform.eulerAngles.x;
		float currentHeight = transform.position.y;


		// Convert flv to a zoom factor.
		Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, flv, flvDamping * Time.deltaTime);

		Vector3 dShake_H = Vector3.zero;
        Vector3 dShake_V = Vector3.zero;
        // Damp the rotation around the y-axis.
		currentRotationAngleY = Mathf.LerpAngle (currentRotationAngleY, wantedRotationAngleY, rotationDamping * Time.deltaTime);
		// Mathf.LerpAngle takes the short way round, so going from 350 to 10 degrees moves 20
		// degrees, not 340. With rotationDamping 10 at 60 fps, each frame covers about a sixth of
		// the remaining gap.
		currentRotationAngleX = Mathf.LerpAngle (currentRotationAngleX, wantedRotationAngleX, rotationDamping * Time.deltaTime);

		// Damp the height.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation, by which we then reposition the camera.
		Quaternion currentRotation = Quaternion.Euler (currentRotationAngleX, currentRotationAngleY, 0);

		// Set the standby position.
		transform.position = target.transform.position;

        // Distance is eased before the shake is added, so a shake offset is pulled back toward
        // distanceBackup starting the next frame.
        distance = Mathf.Lerp(distance, distanceBackup, distanceDamping * Time.deltaTime);

        // Example with DISTANCE 5 and Shake(10): disShake 0.5 becomes 0.25 in, 0.125 out, 0.0625
        // in, 0.03125 out and 0.015625 in on phases 0, 2, 3, 5 and 0. At that point it is below
        // 0.02 and the shake stops.
        if (0.02f < disShake)
        {
            if (disShakeZoomInDefaultOut != 1 && disShakeZoomInDefaultOut != 4)
            {
                disShake = disShake / 2;
            }

            if (disShakeZoomInDefaultOut == 0)
            {
                distance -= disShake;
                currentHeight -= disShake;
            }
            else if (disShakeZoomInDefaultOut == 2)
            {
                distance += disShake;
                currentHeight += disShake;
            }
            else if (disShakeZoomInDefaultOut == 3)
            {
                distance -= disShake;
                currentHeight -= disShake;
            }
            else if (disShakeZoomInDefaultOut == 5)
            {
                distance += disShake;
                currentHeight += disShake;
            }

            if ((disShakeZoomInDefaultOut += 1) > 5)
            {
                disShakeZoomInDefaultOut = 0;
            }
        }

        if (disShake_H_LeftDefaultRight < 4)
        {
            // 左
            if (disShake_H_LeftDefaultRight == 0)
            {
                // TransformDirection uses last frame's rotation, because transform.rotation is
                // only assigned at the end of this method.
                dShake_H = transform.TransformDirection(Vector3.left) * disShake_H;
            }
            // 右
            else if (disShake_H_LeftDefaultRight == 1)
            {
                dShake_H = transform.TransformDirection(Vector3.right) * disShake_H;
            }
            // 右
            else if (disShake_H_LeftDefaultRight == 2)
            {
                dShake_H = transform.TransformDirection(Vector3.right) * disShake_H;
            }
            // 左
            else if (disShake_H_LeftDefaultRight == 3)
            {
                dShake_H = transform.TransformDirection(Vector3.left) * disShake_H;
            }

            disShake_H_LeftDefaultRight ++ ;
        }

        if (disShake_V_UpDefaultDown < 4)
        {
            // 上
            if (disShake_V_UpDefaultDown == 0)
            {
                dShake_V = transform.TransformDirection(Vector3.up) * disShake_V;
            }
            // 下
            else if (disShake_V_UpDefaultDown == 1)
            {
                dShake_V = transform.TransformDirection(Vector3.down) * disShake_V;
            }
            // 下
            else if (disShake_V_UpDefaultDown == 2)
            {
                dShake_V = transform.TransformDirection(Vector3.down) * disShake_V;
            }
            // 上
            else if (disShake_V_UpDefaultDown == 3)
            {
                dShake_V = transform.TransformDirection(Vector3.up) * disShake_V;
            }

            disShake_V_UpDefaultDown++;
        }
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position -= currentRotation * Vector3.forward * distance;

		// Camera.pixelWidth and pixelHeight are ints, so the ratio is taken in float: 1920 by
		// 1080 gives 1.78.
		currentWidth = Mathf.Lerp (currentWidth, width * ((float)Camera.main.pixelWidth / Camera.main.pixelHeight), widthDamping * Time.deltaTime);

        // Set the height of the camera
       	transform.position = new Vector3(transform.position.x + currentWidth, currentHeight, transform.position.z) + dShake_H + dShake_V;
		// The y written above replaces the orbit's own vertical part, so pitch tilts the view and
		// shortens the horizontal distance by its cosine, while height stays target y plus height
		// and any shake.
		transform.rotation = currentRotation;
    }

	// This is where we place the camera.
	void LateUpdate ()
	{
		// LateUpdate runs after every Update, so the target has already moved this frame.
		ViewUpdate ();
	}

	void SetTarget ()
	{
		// The search by tag runs only while no target is held, and the camera snaps onto the found
		// target so height damping starts there.
		if (target == null) {
			GameObject obj = GameObject.FindWithTag ("AirplaneCtl");
			if (obj != null) {
				target = obj;
				transform.position = target.transform.position;
			}
		}
	}

	/*
	 * @percent為設定的百分比。設定遠近拉近的動作，作用的時間在緩動係數也就是Damping幾秒
	*/
	public void Zoom(int percent)
	{
		// Example: with DISTANCE 5 and HEIGHT 1, Zoom(50) sets goals of 2.5 and 0.5, which the
		// camera then eases toward.
		distanceBackup = DISTANCE * percent / 100f;
		height = HEIGHT * percent / 100f;
	}

	public void ZoomDistance(int percent)			// 遠近的設定
	{
		distanceBackup = DISTANCE * percent / 100f;
	}

	public void ZoomHeight(int percent)				// 高度的設定
	{
		height = HEIGHT * percent / 100f;
	}

    public void Shake(int percent)
    {
		disShake = DISTANCE * percent / 100f;
        disShakeZoomInDefaultOut = 0;
    }

    public void Shake_H(float move)
    {
		disShake_H = move;
        disShake_H_LeftDefaultRight = 0;
    }

    public void Shake_V(float move)
    {
        disShake_V = move;
        disShake_V_UpDefaultDown = 0;
    }

	public void RotationAngleY(float angle)
	{
		// The angle is an offset from the yaw recorded in Start and is not added to the current
		// goal: calling with 30 twice still aims at start plus 30, and 0 returns to the start.
		if (angle == 0f) {
			wantedRotationAngleY = StartRotationAngleY;
		} else {
			wantedRotationAngleY = StartRotationAngleY + angle;
		}
	}

	public void RotationAngleX(float angle)
	{
		if (angle == 0f) {
			wantedRotationAngleX = StartRotationAngleX;
		} else {
			wantedRotationAngleX = StartRotationAngleX + angle;
		}
	}

	/// <summary>
	/// Only sets the pose for now; the next ViewUpdate reads it as the current angle and damps it
	/// back toward the wanted angles.
	/// </summary>
	public void SetRotation(Quaternion q)
	{
		transform.rotation = q;
	}

    public void SetScreenHeight(float h)
    {
        // Sets the height offset directly in world units, not as a percentage of HEIGHT as
        // ZoomHeight does.
        height = h;
    }

    public void SetScreenWidth(float w)
    {
        width = w;
    }
}
