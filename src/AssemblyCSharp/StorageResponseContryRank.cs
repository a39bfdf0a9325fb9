/*
 * Handles the reply to a country ranking request by recording the request time in RankManager,
 * passing it the first returned JSON document and asking it to show the ranking. OnException
 * instead keeps the error text and codes, which the getters expose to whoever polls them.
 */
using UnityEngine;
using System;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	/// <summary>
	/// Callback for the country ranking request. The fields keep the last outcome, and appErrorCode
	/// stays STATUS_WAITING until a callback sets it.
	/// </summary>
	public class StorageResponseContryRank : com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		private int httpErrorCode;
		private string result=string.Empty;
		private int appErrorCode = Constant.STATUS_WAITING;
		public void OnSuccess(object obj){
			
			// The request time is recorded before any check, so it is set even when the reply is
			// not a Storage object.
			Singleton<RankManager>.Instance.SetReqTimeContryRank();
			
			result = obj.ToString();
			
			Storage storageObj = obj as Storage;
			if(storageObj != null){
				System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList(); 
				if(jsonDocList != null && jsonDocList.Count > 0)
				{
					// Only index 0 is used, so a reply holding three documents passes just the
					// first.
					Singleton<RankManager>.Instance.SetContryRank(jsonDocList[0].GetJsonDoc());
				}
				
				Singleton<RankManager>.Instance.ShowContryRank();
			}
			
			appErrorCode = Constant.STATUS_SUCCESS;
		}
		
		public void OnException (Exception e)
		{
			result = e.ToString();
			com.shephertz.app42.paas.sdk.csharp.App42Exception ex = (com.shephertz.app42.paas.sdk.csharp.App42Exception)e ;
			httpErrorCode = ex.GetHttpErrorCode();
			appErrorCode = ex.GetAppErrorCode();
		}
		
		public string getResult()
		{
			return result;
		}
		
		public int getHttpErrorCode()
		{
			return httpErrorCode;
		}
		public int getAppErrorCode()
		{
			return appErrorCode;
		}
	}
}
