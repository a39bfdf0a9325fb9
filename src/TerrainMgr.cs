/*
 * Loads terrain assets by index through ResourceManager and adds nothing of its own.
 */
using UnityEngine;

public class TerrainMgr : ResourceManager<TerrainMgr>
{
}
