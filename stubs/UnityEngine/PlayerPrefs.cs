// Stands in for UnityEngine.PlayerPrefs: kept in a file under Application.persistentDataPath,
// loaded on first use and written on every change and on Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static string file;

		static Dictionary<string, JsonElement> All()
		{
			string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (prefs == null || f != file)
			{
				file = f;
				prefs = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(f)) : new Dictionary<string, JsonElement>();
			}
			return prefs;
		}
		/// <summary>
		/// Each set writes the file at once, while Unity keeps changes in memory until Save or
		/// quitting.
		/// </summary>
		static void Set(string key, object v) { All()[key] = JsonSerializer.SerializeToElement(v); Save(); }

		public static bool HasKey(string key) { return All().ContainsKey(key); }
		public static int GetInt(string key)
		{
			return All().TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : 0;
		}
		public static string GetString(string key)
		{
			return All().TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : "";
		}
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void Save() { File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(All())); }

		internal static void Drop() { prefs = null; }
	}
}
