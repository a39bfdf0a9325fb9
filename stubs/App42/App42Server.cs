// Stands in for the App42 cloud server behind the SDK: one in-memory backend shared by every
// ServiceAPI in the process (users, JSON documents, scores, timers, device tokens, the app version
// record). Each call is worked and answered on the engine's next frame through UnityEngine.Host.Post.
// Public members are the host-side controls for the example and tests.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public static class App42Server
	{
		internal class UserRec { public string Name, Password, Email, SessionId; public bool Locked; }

		internal static readonly Dictionary<string, UserRec> Users = new Dictionary<string, UserRec>();
		internal static readonly Dictionary<string, List<Storage.JSONDocument>> Docs = new Dictionary<string, List<Storage.JSONDocument>>(); // "db/collection"
		internal static readonly Dictionary<string, List<KeyValuePair<string, double>>> Scores = new Dictionary<string, List<KeyValuePair<string, double>>>(); // game -> (user, value)
		internal static readonly Dictionary<string, long> Timers = new Dictionary<string, long>(); // name -> seconds
		internal static readonly Dictionary<string, DateTime[]> Started = new Dictionary<string, DateTime[]>(); // "name/user" -> start, end
		internal static readonly Dictionary<string, string> DeviceTokens = new Dictionary<string, string>();

		/// <summary>The server's app version record that the "AppVersionCheck" custom code answers.</summary>
		public static readonly Dictionary<string, string> VersionRecord = new Dictionary<string, string>();

		static DateTime clockBase;
		static float lastEngineTime;

		static App42Server() { Reset(); }

		/// <summary>Empties the backend and restores the version record (APP_VER 24, the version the app sends).</summary>
		public static void Reset()
		{
			Users.Clear(); Docs.Clear(); Scores.Clear(); Timers.Clear(); Started.Clear(); DeviceTokens.Clear();
			VersionRecord.Clear();
			VersionRecord["APP_VER"] = "24";
			VersionRecord["URL"] = "";
			VersionRecord["GoogleAD"] = "";
			VersionRecord["googleADResult"] = "";
			VersionRecord["UnityAD"] = "";
			lastEngineTime = Time.realtimeSinceStartup;
			clockBase = DateTime.Now - TimeSpan.FromSeconds(lastEngineTime);
		}

		/// <summary>Records a score, as a game server would (nothing in src/ saves one).</summary>
		public static void SaveUserScore(string gameName, string userName, double value)
		{
			if (!Scores.ContainsKey(gameName)) Scores[gameName] = new List<KeyValuePair<string, double>>();
			Scores[gameName].Add(new KeyValuePair<string, double>(userName, value));
		}

		/// <summary>Server time: follows the engine's unscaled clock, never running backwards when the engine resets.</summary>
		internal static DateTime Now
		{
			get
			{
				float t = Time.realtimeSinceStartup;
				if (t < lastEngineTime) clockBase += TimeSpan.FromSeconds(lastEngineTime - t);
				lastEngineTime = t;
				return clockBase + TimeSpan.FromSeconds(t);
			}
		}

		/// <summary>Works the call on the next frame and answers through the callback.</summary>
		internal static void Answer(App42CallBack callBack, Func<object> work)
		{
			Host.Post(() =>
			{
				object response;
				try { response = work(); }
				catch (App42Exception e) { callBack.OnException(e); return; }
				callBack.OnSuccess(response);
			});
		}

		internal static JsonObject ParseObject(string json)
		{
			JsonObject o = null;
			try
			{
				o = json == null ? null : JsonNode.Parse(json) as JsonObject;
				if (o != null) o.ContainsKey(""); // indexes the keys now, so a key given twice fails here
			}
			catch (JsonException) { }
			catch (ArgumentException) { o = null; }
			if (o == null) throw new App42Exception("Passed JSON is not a valid JSON object: " + json, 400, 1400);
			return o;
		}

		/// <summary>The field as text (a JSON string's value, else its JSON), or null when absent.</summary>
		internal static string Text(JsonObject o, string key)
		{
			JsonNode n;
			if (!o.TryGetPropertyValue(key, out n) || n == null) return null;
			return n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
		}

		static readonly JsonSerializerOptions relaxed = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		internal static string Json(object o) { return JsonSerializer.Serialize(o, relaxed); }
	}
}
