// Stands in for the App42 SDK's JSON document storage and its Storage result
// (com.shephertz.app42.paas.sdk.csharp.storage). Documents live per database and collection and are
// found by the value of one of their JSON fields.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	public class StorageService
	{
		internal StorageService() { }

		public void InsertJSONDocument(string dbName, string collectionName, string json, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				App42Server.ParseObject(json);
				Storage.JSONDocument doc = new Storage.JSONDocument(Guid.NewGuid().ToString("N"), json);
				Collection(dbName, collectionName).Add(doc);
				return new Storage(dbName, collectionName, new List<Storage.JSONDocument> { doc });
			});
		}

		public void FindDocumentByKeyValue(string dbName, string collectionName, string key, string value, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () => new Storage(dbName, collectionName, Find(dbName, collectionName, key, value)));
		}

		public void UpdateDocumentByKeyValue(string dbName, string collectionName, string key, string value, string newJsonDoc, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				App42Server.ParseObject(newJsonDoc);
				List<Storage.JSONDocument> docs = Collection(dbName, collectionName);
				List<Storage.JSONDocument> updated = new List<Storage.JSONDocument>();
				foreach (Storage.JSONDocument old in Find(dbName, collectionName, key, value))
				{
					Storage.JSONDocument doc = new Storage.JSONDocument(old.GetDocId(), newJsonDoc);
					docs[docs.IndexOf(old)] = doc;
					updated.Add(doc);
				}
				return new Storage(dbName, collectionName, updated);
			});
		}

		internal static List<Storage.JSONDocument> Collection(string dbName, string collectionName)
		{
			string name = dbName + "/" + collectionName;
			if (!App42Server.Docs.ContainsKey(name)) App42Server.Docs[name] = new List<Storage.JSONDocument>();
			return App42Server.Docs[name];
		}

		/// <summary>The documents whose field key holds value; App42's 2601 when there is none.</summary>
		static List<Storage.JSONDocument> Find(string dbName, string collectionName, string key, string value)
		{
			List<Storage.JSONDocument> found = Collection(dbName, collectionName).FindAll(d => Matches(d.GetJsonDoc(), key, value));
			if (found.Count == 0)
				throw new App42Exception("No document found for key '" + key + "' and value '" + value + "'.", 404, 2601);
			return found;
		}

		internal static bool Matches(string json, string key, string value)
		{
			using (JsonDocument d = JsonDocument.Parse(json))
			{
				JsonElement e;
				if (!d.RootElement.TryGetProperty(key, out e)) return false;
				return (e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText()) == value;
			}
		}
	}

	public class Storage
	{
		readonly string dbName, collectionName;
		readonly IList<JSONDocument> jsonDocList;

		internal Storage(string dbName, string collectionName, IList<JSONDocument> jsonDocList)
		{
			this.dbName = dbName; this.collectionName = collectionName; this.jsonDocList = jsonDocList;
		}

		public IList<JSONDocument> GetJsonDocList() { return jsonDocList; }

		public override string ToString()
		{
			List<string> docs = new List<string>();
			foreach (JSONDocument d in jsonDocList) docs.Add(d.GetJsonDoc());
			return "{\"dbName\":" + App42Server.Json(dbName) + ",\"collectionName\":" + App42Server.Json(collectionName)
				+ ",\"jsonDoc\":[" + string.Join(",", docs) + "]}";
		}

		public class JSONDocument
		{
			readonly string docId, jsonDoc;

			internal JSONDocument(string docId, string jsonDoc) { this.docId = docId; this.jsonDoc = jsonDoc; }

			public string GetDocId() { return docId; }
			public string GetJsonDoc() { return jsonDoc; }
		}
	}
}
