/*
 * Uses the JSONObject as a string key-value store. SetData removes any field with the same name
 * first, so each key stays single.
 */
using UnityEngine;

public class UserDataMgr : JSONObject
{
	public UserDataMgr ()
	{ 
	}
	
	public void SetData(string name, string val)
	{
		if( GetField(name))
		{
			RemoveField(name);
		}
		AddField(name, val);
	}

	
	public string GetDataStr(string name){
		return GetField (name) ? GetField (name).str : null;
	}

	public void RemoveData(string name)
	{
		RemoveField(name);
	}

}
