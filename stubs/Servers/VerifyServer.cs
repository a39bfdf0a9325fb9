// Stands in for the purchase verification server that NetworkMgr.VerifySvr posts to
// (setting VERIFY_SERVER_URL, default http://127.0.0.1:8199/...). It refuses every purchase
// ("FAIL") unless a test has set Accept; then it answers "OK" for an order whose signature is the
// store's (see stubs/Billing).
using System.Collections.Specialized;
using System.Text;

public sealed class VerifyServer : LocalServer
{
	public const string DefaultUrl = "http://127.0.0.1:8199/VerifyServer/Google201406.aspx";

	public volatile bool Accept;   // for tests only

	public VerifyServer() : base("VERIFY_SERVER_URL", DefaultUrl) { }

	protected override byte[] Answer(string path, NameValueCollection form, out string contentType)
	{
		contentType = "text/plain";
		string data = form["signedData"];
		bool ok = Accept && !string.IsNullOrEmpty(data) && form["signature"] == GoogleIAB.Sign(data);
		return Encoding.UTF8.GetBytes(ok ? "OK" : "FAIL");
	}
}
