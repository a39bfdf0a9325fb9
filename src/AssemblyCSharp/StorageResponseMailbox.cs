/*
 * Handles a mailbox storage reply by logging each returned document and storing its id in
 * Constant's docidMailbox, then logging the whole reply and marking success. OnException keeps
 * error text and codes for the getters.
 */
using UnityEngine;
using System;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	
	public class StorageResponseMailbox : com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		private int httpErrorCode;
		private string result=string.Empty;
		private int appErrorCode = Constant.STATUS_WAITING;
		public void OnSuccess(object obj){
			
			result = obj.ToString();
			if (obj is Storage) {
				Storage storageObj = (Storage)obj;
				Debug.Log ("Storage Response : " + storageObj);					
				System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList();
				for (int i=0; i<storageObj.GetJsonDocList().Count; i++) {
					Debug.Log("ObjectId is : " + jsonDocList[i].GetDocId());
					Debug.Log("jsonDoc is : " + jsonDocList[i].GetJsonDoc());
					
					JSONObject json = new JSONObject(jsonDocList[i].GetJsonDoc());
						
					// With several documents each pass overwrites docidMailbox, so the last
					// document's id is the one kept. An empty list leaves it as it was.
					Constant.Instance.docidMailbox = jsonDocList[i].GetDocId();
					
				}
				Debug.Log(result);
				// Success is set only inside the Storage branch. Any other reply leaves
				// appErrorCode at its previous value.
				appErrorCode = Constant.STATUS_SUCCESS;
			}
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
