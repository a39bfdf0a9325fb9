/*
 * Handles a nation ranking reply the same way as the country and overall ranking callbacks. It
 * stamps the request time in RankManager, hands over the first returned JSON document and asks
 * RankManager to show the nation ranking. OnException stores error text and codes instead.
 */
using UnityEngine;
using System;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	public class StorageResponseNationRank : com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		private int httpErrorCode;
		private string result=string.Empty;
		private int appErrorCode = Constant.STATUS_WAITING;
		public void OnSuccess(object obj){
			
			Singleton<RankManager>.Instance.SetReqTimeNationRank();
			
			result = obj.ToString();
			
			Storage storageObj = obj as Storage;
			if(storageObj != null){
				System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList(); 
				if(jsonDocList != null && jsonDocList.Count > 0)
				{
					Singleton<RankManager>.Instance.SetNationRank(jsonDocList[0].GetJsonDoc());
				}
				
				// Runs whenever the reply is a Storage object, even with an empty or null document
				// list, in which case SetNationRank is not called first.
				Singleton<RankManager>.Instance.ShowNationRank();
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
