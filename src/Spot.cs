using UnityEngine;

// One point of a spot layout: type 0 is the player's start, 1 an NPC, 3 a drop item.
// index is the NPC or item to create; spawnTime -1 creates it while loading, otherwise after that
// many seconds of play; an NPC with a movePosition walks there.
public class Spot : MonoBehaviour
{
	public int type;
	public int index;
	public float spawnTime = -1;
	public Transform movePosition;
}
