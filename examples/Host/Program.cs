// The example host: does Unity's part. It registers what each scene holds and the prefabs the
// code instantiates, loads the first scene and runs frames, printing the log.
//   dotnet run --project examples/Host            boots LoginUIScene into MainUIScene
//   dotnet run --project examples/Host -- crypt   encrypts Assets/Tables/*.csv with CSVTool
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        RegisterManagers();
        RegisterLobby();
        RegisterGame();
    }

    static partial void RegisterManagers();
    static partial void RegisterLobby();
    static partial void RegisterGame();

    // Loads the first scene, gives the phone's answers and steps until the lobby is up.
    public static bool Boot(int maxFrames = 3000)
    {
        SceneManager.LoadScene(LoadingMgr.SCENE_LOGO);
        Host.Step();
        Phone.Answer();
        string scene = null;
        return Host.StepUntil(() =>
        {
            if (scene != Application.loadedLevelName)
                Debug.Log("Scene: " + (scene = Application.loadedLevelName));
            return scene == LoadingMgr.SCENE_MENU && TagMgr.MainUIMgr != null;
        }, maxFrames);
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "crypt")
        {
            TableTool.CryptAll();
            return 0;
        }

        Scenes.RegisterAll();
        if (!Scenes.Boot())
        {
            Debug.LogError("The lobby did not come up; last scene: " + Application.loadedLevelName);
            return 1;
        }
        Host.Step(30);

        Debug.Log("Lobby up: " + Application.loadedLevelName);
        foreach (UILabel label in Host.FindAll<UILabel>())
        {
            if (!string.IsNullOrEmpty(label.text))
                Debug.Log("  [" + label.name + "] " + label.text);
        }
        return 0;
    }
}
