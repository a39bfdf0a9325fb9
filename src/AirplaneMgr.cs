/*
 * Declares the fighters' resource manager; all of its behaviour comes from
 * ResourceManager<AirplaneMgr>.
 */
using UnityEngine;

public class AirplaneMgr : ResourceManager<AirplaneMgr>
{
}
