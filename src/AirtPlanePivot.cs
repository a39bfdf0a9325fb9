/*
 * Holds an integer index on a scene object and has no behaviour of its own.
 */
using UnityEngine;

public class AirtPlanePivot : MonoBehaviour {

    public int index;
}
