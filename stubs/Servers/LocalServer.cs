// Shared part of the local HTTP stand-ins (VerifyServer, PromotionServer): listens on 127.0.0.1
// at the port of the URL a setting gives, reads form posts and answers each request in turn.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading.Tasks;

public abstract class LocalServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	protected readonly Uri url;

	protected LocalServer(string setting, string defaultUrl)
	{
		url = new Uri(Environment.GetEnvironmentVariable(setting) ?? defaultUrl);
		listener.Prefixes.Add("http://127.0.0.1:" + url.Port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	protected abstract byte[] Answer(string path, NameValueCollection form, out string contentType);

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = await listener.GetContextAsync(); }
			catch (Exception) { return; }   // stopped
			using (var reader = new StreamReader(ctx.Request.InputStream))
			{
				NameValueCollection form = System.Web.HttpUtility.ParseQueryString(reader.ReadToEnd());
				byte[] body = Answer(ctx.Request.Url.AbsolutePath, form, out string type);
				ctx.Response.ContentType = type;
				ctx.Response.StatusCode = body == null ? 404 : 200;
				if (body != null) ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}
	}

	public void Dispose() { listener.Close(); }
}
