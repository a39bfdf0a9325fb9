/*
 * Handles an insert reply by copying each returned document's id and JSON text into Constant, then
 * marking success. OnException keeps failure text and codes for the getters.
 */
using UnityEngine;
using System.Collections;
using System;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	public class StorageResponseInsert : com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		private int httpErrorCode;
		private string result=string.Empty;
		private int appErrorCode = Constant.STATUS_WAITING;
		public void OnSuccess(object obj){
			
			result = obj.ToString();
			if(obj is Storage){
				Storage storageObj = (Storage)obj;   
				
				System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = storageObj.GetJsonDocList();
				for(int i=0;i<storageObj.GetJsonDocList().Count;i++)
				{
					// When several documents come back, the last one's id and JSON text are the
					// values left in Constant.
					Constant.Instance.docId = jsonDocList[i].GetDocId();
					Constant.Instance.SetUserStr(jsonDocList[i].GetJsonDoc());
				}	
			}
			
			// Unlike the find callbacks, success is recorded here even when obj is not a Storage
			// object, in which case Constant is left unchanged.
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
