/*
 * Declares BulletMgr with no members; all its behavior is inherited from
 * ResourceManager<BulletMgr>.
 */
using UnityEngine;

public class BulletMgr : ResourceManager<BulletMgr>
{
}
