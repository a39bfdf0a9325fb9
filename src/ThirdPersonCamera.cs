/*
 * Eases the camera toward a point distanceUp above and distanceAway behind the object tagged
 * AirplaneCtl at a rate of smooth times deltaTime, then turns it to face that object; the frame
 * that finds the target only searches and does not move.
 */
using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour {

    public float distanceAway;
    public float distanceUp;
    public float smooth;
    GameObject hovercraft;
    Vector3 targetPosition;
    GameObject follow;

	// Update is called once per frame
	void LateUpdate () {

        if (follow == null)
        {
            follow = GameObject.FindWithTag("AirplaneCtl");

            return;
        }

        targetPosition = follow.transform.position + Vector3.up * distanceUp -
            follow.transform.forward*distanceAway;

        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime*smooth);

        transform.LookAt(follow.transform);
	}
}
