/*
 * Acts as a pickup: when an object whose tag passes TagMgr.isAirplane touches it by trigger or by
 * collision, it adds to DropItemMgr's count for its tableIndex, shows a message, plays an effect
 * and a sound, then destroys itself and its mark.
 */
using UnityEngine;

/************************************************************************/
/* @brief 吃到會掉落的道具                                                                    */
/************************************************************************/
public class DropItemCtl : MonoBehaviour
{

    /// <summary>
    /// A GameObject mark
    /// </summary>
    public GameObject mark;
    /// <summary>
    /// Item table index
    /// </summary>
    public int tableIndex = -1;

    private void Start()
    {
        // Only the item whose tableIndex equals DropItemMgr.MOVE_POINT_IDX registers with
        // DropItemMgr and the map and gets an attached effect; other items can still be collected.
        if (tableIndex == DropItemMgr.MOVE_POINT_IDX)
        {
            TagMgr.DropItemMgr.dropItem.Add(this);

            if (null != TagMgr.Map)
            {
                TagMgr.Map.AddDropItem(this);
            }

            var coll = gameObject.GetComponent<SphereCollider>();
            GameObject o = TagMgr.EffectMgr.CreateDontDelete(28, transform.position);
            o.transform.parent = transform;
            // Expects a SphereCollider on this object; the effect sits at the top of the sphere,
            // so a radius of 0.5 places it 0.5 local units above the pivot.
            o.transform.localPosition = Vector3.up * coll.radius;
            o.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Collisions the enter.
    /// </summary>
    protected void CollisionEnter(string name, GameObject o)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("DropItemCtl: " + name);
        }

        if (TagMgr.isAirplane(name))
        {
            TagMgr.DropItemMgr.AddCnt(tableIndex);
            TagMgr.GameUIMgr.CreateDropItemText(string.Format(TableMgr.Text_UIGetText(97), TableMgr.Item_Consumable_Name(tableIndex)));
            TagMgr.EffectMgr.Create(19, transform.position);
            // Destruction takes effect after the current frame's updates, so the sound call below
            // still runs.
            DestroyObject(mark);
            DestroyObject(gameObject);
            TagMgr.SoundMgr.PlaySoundEff(71);
        }
    }

    protected void OnTriggerEnter(Collider other)
    {
        CollisionEnter(other.transform.tag, other.transform.gameObject);
    }

    protected void OnCollisionEnter(Collision other)
    {
        CollisionEnter(other.transform.tag, other.transform.gameObject);
    }
}
