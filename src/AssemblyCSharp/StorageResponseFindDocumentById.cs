/*
 * Handles a find-by-id reply by logging each returned document and copying its id and JSON text
 * into the shared Constant instance, then marking success. Errors from the request are captured by
 * OnException as text plus HTTP and application codes for later polling.
 */
using UnityEngine;
using System;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	
	public class StorageResponseFindDocumentById : com.shephertz.app42.paas.sdk.csharp.App42CallBack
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
					
					// Each pass overwrites docId and the user string, so with several documents
					// Constant holds only the last. For a list of two, the second wins, and an
					// empty list leaves both untouched.
					Constant.Instance.docId = jsonDocList[i].GetDocId();
					Constant.Instance.SetUserStr(jsonDocList[i].GetJsonDoc());
					Debug.Log(Constant.Instance.GetUser());
				}
				// Success is recorded only for a Storage response. Any other object leaves
				// appErrorCode unchanged, which is STATUS_WAITING if nothing has replaced it.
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
