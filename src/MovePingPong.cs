/*
 * Moves the object back and forth along world X between minX and maxX, picking a new random speed
 * at each turn. Start repairs bad Inspector values and clamps the starting position. Movement uses
 * unscaled time, so it keeps going while the time scale is zero.
 */
using UnityEngine;

public class MovePingPong : MonoBehaviour {

    public float minX;
    public float maxX;
    public float minSpeed;
    public float maxSpeed;

    private bool isError;
    private float speed = 1f;

    private int direction = 1;

    void Start () {
        // Only maxSpeed is raised to at least 1; minSpeed is not clamped, just swapped below if it
        // exceeds maxSpeed.
        if(maxSpeed < 1f) {
            Debug.LogWarning(string.Format("object({0}) - maxSpeed is very low.", gameObject.name));
            maxSpeed = 1f;
        }
        if (minSpeed > maxSpeed) {
            Debug.LogWarning(string.Format("object({0}) - minSpeed is bigger than maxSpeed.", gameObject.name));
            float temp = minSpeed;
            minSpeed = maxSpeed;
            maxSpeed = temp;
        }
        // Equal bounds disable movement for good, because Update does nothing while isError is
        // set.
        if (minX == maxX) {
            Debug.LogError(string.Format("object({0}) - min is Equals max.", gameObject.name));
            isError = true;
        }
        if (minX > maxX) {
            Debug.LogWarning(string.Format("object({0}) - min is bigger than max.", gameObject.name));
            float temp = minX;
            minX = maxX;
            maxX = temp;
        }
        if (minX > transform.position.x) {
            transform.position = new Vector3(minX, transform.position.y, transform.position.z);
            direction = 1;
        } else if (maxX < transform.position.x) {
            transform.position = new Vector3(maxX, transform.position.y, transform.position.z);
            direction = -1;
        }
        SetSpeed();
    }

    void Update () {
        if (!isError) {
            Vector3 pos = new Vector3(transform.position.x + Time.unscaledDeltaTime * direction * speed, transform.position.y, transform.position.z);
            // Overshooting a bound snaps to it and reverses; e.g. x 4.9 plus a step of 0.3 with
            // maxX 5 lands on 5, then moves left at a new speed.
            if (pos.x > maxX) {
                pos = new Vector3(maxX, transform.position.y, transform.position.z);
                direction = -1;
                SetSpeed();
            } else if (pos.x < minX) {
                pos = new Vector3(minX, transform.position.y, transform.position.z);
                direction = 1;
                SetSpeed();
            }
            transform.position = pos;
        }
    }

    void SetSpeed() {
        speed = Random.Range(minSpeed, maxSpeed);
    }
}
