/// <summary>
/// Lazily created single store of session strings built on JSONObject; AddSession replaces a field
/// of the same name, and GetSessionStr returns null when the name is absent.
/// </summary>
public class SessionMgr : JSONObject
{
	private static SessionMgr instance = null;

	private SessionMgr() {}

	public static SessionMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SessionMgr();
			}
			return instance;
		}
	}

	public void AddSession(string name, string val)
	{
		if (GetField(name))
		{
			RemoveField(name);
		}
		AddField(name, val);
	}

	public string GetSessionStr(string name)
	{
		return GetField(name) ? GetField(name).str : null;
	}

	public void RemoveSession(string name)
	{
		RemoveField(name);
	}
}
