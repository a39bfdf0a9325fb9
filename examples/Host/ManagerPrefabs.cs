// The core managers' prefabs, as the editor would have saved them: SoundMgr with its list of
// sound prefabs. Sound art is missing, so every entry points at one blank one-second sound
// (an AudioSource with a clip, and SoundCtl that removes it once played).
using UnityEngine;

public static partial class Scenes
{
    const int SOUND_COUNT = 100;

    static partial void RegisterManagers()
    {
        Host.RegisterPrefab("Sound/Blank", go =>
        {
            go.AddComponent<AudioSource>().clip = new AudioClip { length = 1f };
            go.AddComponent<SoundCtl>();
        });
        Host.RegisterPrefab("SoundMgr", go =>
        {
            SoundMgr mgr = go.AddComponent<SoundMgr>();
            mgr.list = new ResourceInfo[SOUND_COUNT];
            for (int i = 0; i < SOUND_COUNT; i++)
                mgr.list[i] = new ResourceInfo { path = "Sound/Blank" };
        });
    }
}
