/*
 * Queues HTTP form posts to a fixed verification URL and sends them one at a time from a coroutine
 * that restarts itself for as long as the object lives. A request leaves the queue once it
 * finishes, fails or passes the 10 second timeout. Only a reply without an error is passed, by
 * SendMessage, to the method named in its _OnFinished. VerifySvr queues a purchase check, and
 * VerifySvrReceive acts on the reply text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class NetworkMgr : MonoBehaviour
{
	public string _Url = "http://203.0.113.10:8199/VerifyServer/Google201406.aspx";

	/// <summary>
	/// One queued request: the form to post, a key that later requests with the same key replace,
	/// and the name of the method that receives the reply.
	/// </summary>
	private class Data
	{
		public WWWForm _Form;
		public string _Function;
		public string _OnFinished;
		
		public Data(WWWForm _Form, string _Function, string _OnFinished)
		{
			this._Form = _Form;
			this._Function = _Function;
			this._OnFinished = _OnFinished;
		}
	}
	
	private float _EndTime;
	private float _TimeOut = 10;
	private List<Data> _DataList = new List<Data>();
	
	/// <summary>
	/// Kept across scene loads so the queue and the Post loop survive scene changes.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		StartCoroutine("Post");
	}

	/// <summary>
	/// A pending request with the same _Function is dropped before the new one is appended, so only
	/// the newest request per key waits.
	/// </summary>
	void AddDataList(Data _Data)
	{
		for (int i = 0; i < _DataList.Count; ++i)
		{
			if (_Data._Function != null && _DataList[i]._Function == _Data._Function)
				RemoveDataList(_DataList[i]);
		}
		
		_DataList.Add(_Data);
	}

	void RemoveDataList(Data _Data)
	{
		_DataList.Remove(_Data);
	}

	IEnumerator Post()
	{
		if (_DataList.Count > 0)
		{
			Data _Data = _DataList[0];
			WWW www = new WWW(_Url, _Data._Form);
		
			// realtimeSinceStartup ignores Time.timeScale, so pausing the game does not stretch
			// the timeout.
			_EndTime = Time.realtimeSinceStartup + _TimeOut;
			
			while (true)
			{
				if (Time.realtimeSinceStartup < _EndTime)
					yield return 0;
				else
					break;
				
				if (www.isDone)
					break;
			}
			
			if (!www.isDone)
			{
				RemoveDataList(_Data);
			}
			else if (www.error == null)
			{
				if (_Data._OnFinished != null)
					gameObject.SendMessage(_Data._OnFinished, www.text);
				
				RemoveDataList(_Data);
			}
			else
			{
				RemoveDataList(_Data);
			}
			
			www.Dispose();
		}
		
		yield return null;
		 
		// Restarting after one frame turns Post into a loop that checks the queue every frame.
		StartCoroutine("Post");
	}

	public void VerifySvr(string _PurchaseData, string _Signature)
	{
		WWWForm _Form = new WWWForm();
		
		_Form.AddField("signedData", _PurchaseData);
		_Form.AddField("signature", _Signature);
		_Form.AddField("gameid", 1231);
		_Form.AddField("free", 0);

		Data _Data = new Data(_Form, "VerifySvr", "VerifySvrReceive");
		AddDataList(_Data);
	}
	
	/// <summary>
	/// Only the exact reply "OK" grants the purchase; the loaded scene's name decides which UI
	/// manager hands it out.
	/// </summary>
	void VerifySvrReceive(string _Receive)
	{
		switch(_Receive)
		{
		case "OK":
			if(StoreCtl.selectidx <= 5) // 보석인 경우에만
			{
				if(Application.loadedLevelName == "GameScene")
				{	
					TagMgr.GameUIMgr.GetGold();									
				}
				else
				{
					TagMgr.MainUIMgr.GetGold();
				}					
			}
			else
			{
				// 보석을 제외한 나머지 경우라면.
				Package.Instance.GetPackage();

			}
			break;
		
		default:
		
			if(StoreCtl.selectidx <= 5) // 보석인경우에만
			{
				if(Application.loadedLevelName == "GameScene")
				{
					GameObject.DestroyObject((GameObject) TagMgr.GameUIMgr.waitPopup.Pop());
					WaitPopup.state = WaitPopup.STATE.None;
					TagMgr.GameUIMgr.CreatePopup(17);						
				}
				else
				{
					GameObject.DestroyObject((GameObject) TagMgr.MainUIMgr.waitPopup.Pop());
					WaitPopup.state = WaitPopup.STATE.None;
					TagMgr.MainUIMgr.CreatePopup(17);	
				}
			}

			break;
		}
	}
}
