/*
 * Processes a key-value search reply by copying each returned document's id and JSON text into
 * Constant, like the find-by-id callback but without logging. OnException stores errors as text
 * and codes.
 */
using UnityEngine;
using System;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	
	public class StorageResponseFindDocumentKeyValue : com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		private int httpErrorCode;
		private string result=string.Empty;
		private int appErrorCode = Constant.STATUS_WAITING;
		public void OnSuccess(object obj){
			
			result = obj.ToString();
			if (obj is Storage) {
				Storage storageObj = (Storage)obj;		
				System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList();
				for (int i=0; i<storageObj.GetJsonDocList().Count; i++) {			
					// Later documents overwrite earlier ones, so only the last match's id and user
					// string remain in Constant.
					Constant.Instance.docId = jsonDocList[i].GetDocId();
					Constant.Instance.SetUserStr(jsonDocList[i].GetJsonDoc());
				}
				
				appErrorCode = Constant.STATUS_SUCCESS;
			}
			
		}
		
		public void OnException (Exception e)
		{
			result = e.ToString();
			// The cast assumes the SDK passes an App42Exception. Any other exception type makes it
			// throw InvalidCastException before the codes are set.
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
