// Stands in for the cross-promotion server that CrossPromotionMgr posts to (setting
// CROSS_PROMOTION_URL, default http://127.0.0.1:8198/...). It answers the list of the promotion
// images it was started with, and serves each one as a blank PNG at <host>/img/<id>.
using System.Collections.Specialized;
using System.Text;
using UnityEngine;

public sealed class PromotionServer : LocalServer
{
	public const string DefaultUrl = "http://127.0.0.1:8198/MobiExtNotify/ExtNotify.aspx";

	readonly string[] images;

	public PromotionServer(params string[] imageIds) : base("CROSS_PROMOTION_URL", DefaultUrl) { images = imageIds; }

	protected override byte[] Answer(string path, NameValueCollection form, out string contentType)
	{
		if (path.StartsWith("/img/"))
		{
			contentType = "image/png";
			return System.Array.IndexOf(images, path.Substring(5)) < 0 ? null : new Texture2D(32, 16, TextureFormat.RGB24, false).EncodeToPNG();
		}
		contentType = "application/json";
		var json = new StringBuilder("{\"notilistcnt\":\"" + images.Length + "\",\"notilist\":[");
		for (int i = 0; i < images.Length; i++)
			json.Append(i == 0 ? "" : ",").Append("{\"Id\":\"" + images[i] + "\",\"url\":\"http://127.0.0.1:" + url.Port + "/img/" + images[i] + "\"}");
		return Encoding.UTF8.GetBytes(json.Append("]}").ToString());
	}
}
