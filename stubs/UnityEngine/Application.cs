// Stands in for UnityEngine.Application and UnityEngine.SceneManagement.SceneManager: paths from
// settings (UNITY_DATA_PATH, UNITY_PERSISTENT_DATA_PATH), version, language, Quit, scene loads.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string version { get { return Environment.GetEnvironmentVariable("UNITY_APP_VERSION") ?? "1.0.0"; } }

		public static string dataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				if (!string.IsNullOrEmpty(p)) return p;
				// Unlike Unity, where dataPath is fixed by the player, this stub falls back to the
				// first parent folder that holds Assets, and then to Assets under the working
				// directory.
				for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
				return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
			}
		}
		public static string persistentDataPath
		{
			get { return Folder(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "unity-persistent")); }
		}
		public static string temporaryCachePath { get { return Folder(Path.Combine(Path.GetTempPath(), "unity-cache")); } }
		static string Folder(string p) { Directory.CreateDirectory(p); return p; }

		/// <summary>
		/// The process keeps running after Quit, because this stub only logs the call and sets
		/// Host.QuitRequested.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Host.QuitRequested = true; }

		public static AsyncOperation LoadLevelAsync(string name) { return Host.Load(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Host.Load(name, true); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Host.Load(sceneName, false); }
	}
}
