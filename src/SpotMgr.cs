/*
 * Loads spot layout assets by index through ResourceManager and adds nothing of its own.
 */
using UnityEngine;

public class SpotMgr : ResourceManager<SpotMgr>
{
}
