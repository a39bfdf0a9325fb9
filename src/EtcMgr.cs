/*
 * Adds nothing to ResourceManager; GameMgr loads it through SingletonGO2 like the other managers.
 */
using UnityEngine;

public class EtcMgr : ResourceManager<EtcMgr> 
{		
}
