/*
 * Collects the outcome of an App42 upload. A success reply sets url from the returned file list,
 * and an exception stores its text along with the HTTP and app error codes, which the getters
 * expose.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.upload;


namespace AssemblyCSharp
{
	/// <summary>
	/// Records the outcome of an upload. appErrorCode stays at STATUS_WAITING until a reply or
	/// exception arrives, so callers can poll it.
	/// </summary>
	public class UploadResponse:App42CallBack
	{
		/// <summary>
		/// Stays 0 unless OnException runs.
		/// </summary>
		int httpErrorCode;
		
		string url = string.Empty;

		string result = string.Empty;

		int appErrorCode = Constant.STATUS_WAITING;

		public UploadResponse()
		{
			
		}

		public void OnSuccess(object obj)
		{	
			
				
			Upload upload = (Upload)obj;

			IList<Upload.File> fileList = upload.GetFileList();

			// With several files, url ends as the URL of the last one. An empty list leaves url
			// empty but still reports STATUS_SUCCESS.
			for(int i=0; i<fileList.Count; i++)

			{

				url = fileList[i].GetUrl();

			}
			appErrorCode = Constant.STATUS_SUCCESS;
		}

		public void OnException(Exception e)
		{
			result = e.ToString();


			App42Exception ax = (App42Exception)e;

			httpErrorCode = ax.GetHttpErrorCode();

			appErrorCode = ax.GetAppErrorCode();
		}

		public string getResult()
		{
			return result ;
		}		

		public int getHttpErrorCode()
		{		

			return httpErrorCode ;  

		}

		public int getAppErrorCode()
		{ 
			 return appErrorCode ;
		}

		public string getUrl()
		{
			return url;
		}
	}	
}
