// Stands in for UnityEngine.WWW and WWWForm: real HTTP (or file://) on a background task; the
// answer is handed to the frame loop with Host.Post; the next frame waits for it, so isDone turns true there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		byte[] data = new byte[0];
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public override bool keepWaiting { get { return !isDone; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public Texture2D texture { get { return Texture2D.FromImage(data); } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			Interlocked.Increment(ref Host.inflight);
			Task.Run(async () =>
			{
				byte[] d = null; string err = null;
				try
				{
					if (url.StartsWith("file://")) d = File.ReadAllBytes(url.Substring("file://".Length));
					else
					{
						HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, form.Content());
						d = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
				Host.Post(() => { data = d ?? new byte[0]; error = err; isDone = true; });
				Interlocked.Decrement(ref Host.inflight);
			});
		}
		/// <summary>
		/// Empty: the request runs on and still posts its answer, while Unity's Dispose aborts it.
		/// </summary>
		public void Dispose() { }
	}
}
