// Stands in for the App42 SDK's custom code service (com.shephertz.app42.paas.sdk.csharp.customcode)
// and for the server-side code it runs: "UpdateDocumentByKeyValue" stores the user document it is
// sent, "AppVersionCheck" answers the server's version record. Answers are JSON text.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace com.shephertz.app42.paas.sdk.csharp.customcode
{
	public class CustomCodeService
	{
		internal CustomCodeService() { }

		public void RunJavaCode(string name, SimpleJSON.JSONClass jsonBody, App42CallBack callBack)
		{
			string body = jsonBody.ToString();
			App42Server.Answer(callBack, () =>
			{
				JsonObject request = App42Server.ParseObject(body);
				if (name == "AppVersionCheck")
					return App42Server.Json(App42Server.VersionRecord);
				if (name == "UpdateDocumentByKeyValue")
					return UpdateUser(request);
				throw new App42Exception("Custom code '" + name + "' is not deployed.", 404, 1400);
			});
		}

		/// <summary>Stores the "user" document in "dbName"/"collection" under its "UUID" (the key the
		/// game's user documents are found by), and answers it with "status" "1".</summary>
		static string UpdateUser(JsonObject request)
		{
			string db = App42Server.Text(request, "dbName"), collection = App42Server.Text(request, "collection");
			string user = App42Server.Text(request, "user");
			JsonObject doc = App42Server.ParseObject(user);
			string uuid = App42Server.Text(doc, "UUID");
			if (db == null || collection == null || uuid == null)
				throw new App42Exception("dbName, collection and a user with a UUID are required.", 400, 1400);

			List<Storage.JSONDocument> docs = StorageService.Collection(db, collection);
			int i = docs.FindIndex(d => StorageService.Matches(d.GetJsonDoc(), "UUID", uuid));
			Storage.JSONDocument stored = new Storage.JSONDocument(i < 0 ? Guid.NewGuid().ToString("N") : docs[i].GetDocId(), user);
			if (i < 0) docs.Add(stored); else docs[i] = stored;

			doc["status"] = "1";
			return App42Server.Json(doc);
		}
	}
}
