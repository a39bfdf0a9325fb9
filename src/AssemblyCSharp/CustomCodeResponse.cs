/*
 * Callback objects handed to App42 service calls, one class per kind of request. Each keeps a
 * result string, an HTTP error code and an app error code that starts at Constant.STATUS_WAITING,
 * so a caller reading getAppErrorCode can tell a pending call (201) from success (200) or from an
 * error code set by OnException. The OnSuccess handlers parse the response as JSON and then,
 * depending on the class, copy server settings into Constant.Instance, call a UI manager or show a
 * popup, reload the user from the reply, or map a result code. Every OnException casts the
 * exception to App42Exception and copies its HTTP and app error codes.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;

namespace AssemblyCSharp
{
	/// <summary>
	/// Generic handler: on success it records the JSON text and sets the success code, and does
	/// nothing else.
	/// </summary>
	public class CustomCodeResponse : App42CallBack
	{
		string result = string.Empty;
        int httpErrorCode;
		int appErrorCode = Constant.STATUS_WAITING;

		public CustomCodeResponse()
		{

		}

		public void OnSuccess(System.Object response) 
		{   
			// A response that is not a JSONObject leaves appErrorCode at STATUS_WAITING.
			if(response is JSONObject)
			{   
				JSONObject jsonObj = ((JSONObject)response); 
				result = jsonObj.ToString();
				appErrorCode = Constant.STATUS_SUCCESS;
			}
		}

		/// <summary>
		/// Expects an App42Exception; the cast throws InvalidCastException for any other exception
		/// type.
		/// </summary>
		public void OnException(System.Exception e)
		{
			result = e.ToString();
			App42Exception ex = (App42Exception)e;
			httpErrorCode = ex.GetHttpErrorCode();

			appErrorCode = ex.GetAppErrorCode();
		}

		public string getResult(){
			return result;
		}

		public int getHttpErrorCode(){
			return httpErrorCode;
		}

		public int getAppErrorCode(){ 
			return appErrorCode;
		}


    }

    /// <summary>
    /// Reads the server's latest app version and the ad and store settings into Constant.Instance.
    /// </summary>
    public class CustomCodeResponseAppVersionCheck : App42CallBack
    {
        string result = string.Empty;
        int httpErrorCode;
        int appErrorCode = Constant.STATUS_WAITING;

        public CustomCodeResponseAppVersionCheck()
        {

        }

        public void OnSuccess(System.Object response)
        {
            JSONObject jsonObj = new JSONObject(response.ToString());

            // The version arrives as a string. "25" against APP_VERSION 24 sets isNewVersion; an
            // equal or lower version leaves it unchanged.
            int version = int.Parse(jsonObj[Constant.Instance.APP_VERSION_KEY].str);
            Constant.Instance.playGoogleURL = jsonObj[Constant.Instance.playGoogleURLKey].str;
            Constant.Instance.GOOGLE_AD_ID_AD = jsonObj[Constant.Instance.googleADKey].str;
            Constant.Instance.GOOGLE_AD_ID_RESULT = jsonObj[Constant.Instance.googleADResultKey].str;
            Constant.Instance.unityAD = jsonObj[Constant.Instance.unityADKey].str;
            if (version > Constant.Instance.APP_VERSION)
            {
                Constant.Instance.isNewVersion = true;
            }

            result = jsonObj.ToString();
            appErrorCode = Constant.STATUS_SUCCESS;
        }

        public void OnException(System.Exception e)
        {
            Debug.Log(e.ToString());
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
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

    public class CustomCodeResponseInAppCheckGoogle : App42CallBack
    {
        string result = string.Empty;
        int httpErrorCode;
        int appErrorCode = Constant.STATUS_WAITING;

        public CustomCodeResponseInAppCheckGoogle()
        {

        }

        /// <summary>
        /// A resultCode of 1 leads to GetGold, and the loaded scene's name decides whether the game
        /// UI manager or the main UI manager handles it.
        /// </summary>
        public void OnSuccess(System.Object response)
        {
            JSONObject jsonObj = new JSONObject(response.ToString());

            int resultCode = int.Parse(jsonObj.GetField("resultCode").str);
            if (resultCode == 1)//Success
            {
                if (Application.loadedLevelName == "GameScene")
                    TagMgr.GameUIMgr.GetGold();
                else
                    TagMgr.MainUIMgr.GetGold();
            }
            else
            {
                // On any other code, the wait popup is removed and its state reset before popup
                // IDX_017 is shown.
                if (Application.loadedLevelName == "GameScene")
                {
                    GameObject.DestroyObject((GameObject)TagMgr.GameUIMgr.waitPopup.Pop());
                    WaitPopup.state = WaitPopup.STATE.None;
                    TagMgr.GameUIMgr.CreatePopup((int)Popup.IDX.IDX_017);
                }
                else
                {
                    GameObject.DestroyObject((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
                    WaitPopup.state = WaitPopup.STATE.None;
                    TagMgr.MainUIMgr.CreatePopup((int)Popup.IDX.IDX_017);

                }
            }
            // appErrorCode becomes STATUS_SUCCESS whichever result code came back.
            result = jsonObj.ToString();
            appErrorCode = Constant.STATUS_SUCCESS;
        }

        public void OnException(System.Exception e)
        {
            Debug.Log(e.ToString());
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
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

    public class CustomCodeResponseAttendances : App42CallBack
    {
        string result = string.Empty;
        int httpErrorCode;
        int appErrorCode = Constant.STATUS_WAITING;

        public CustomCodeResponseAttendances()
        {

        }

        public void OnSuccess(System.Object response)
        {
            // A response that is not a SimpleJSON.JSONNode leaves the status pending.
            if (response is SimpleJSON.JSONNode)
            {
                JSONObject jsonObj = new JSONObject(response.ToString());

                int dayCnt = int.Parse( jsonObj["dayCnt"].str );
                // Only a dayCnt of 0 or more leads to the month and first-day entries being
                // logged.
                if ( -1 < dayCnt )
                {
                    String month = jsonObj["MONTH"].str;
                    Debug.Log( month );


                    Debug.Log( "jsonObj: "+ jsonObj);

                    JSONObject jsonDayObj = jsonObj.GetField("1DAY");
                    Debug.Log( "jsonDayObj 1DAY : "+ jsonDayObj);
                }
                // GetUser here also rebuilds Constant's cached user JSON from its fields.
                Debug.Log(dayCnt + " " + Constant.Instance.GetUser());
                result = jsonObj.ToString();
                appErrorCode = Constant.STATUS_SUCCESS;
            }
        }

        public void OnException(System.Exception e)
        {
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
            httpErrorCode = ex.GetHttpErrorCode();

            appErrorCode = ex.GetAppErrorCode();

            Debug.Log(result);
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

    public class CustomCodeResponseUpdateDocumentByKeyValue : App42CallBack
    {
        string result = string.Empty;
        int httpErrorCode;
        int appErrorCode = Constant.STATUS_WAITING;


        public CustomCodeResponseUpdateDocumentByKeyValue()
        {

        }

        public void OnSuccess(System.Object response)
        {
            JSONObject jsonObj = new JSONObject(response.ToString());
            int status = int.Parse(jsonObj.GetField("status").str);
            
            // Status 1 loads the returned document into Constant's fields through SetUserStr. Any
            // status still ends as STATUS_SUCCESS.
            if (status == 1)//Success
            {
                Constant.Instance.SetUserStr(jsonObj.ToString());
            }
            
            if (Debug.isDebugBuild)
                Debug.Log(jsonObj.ToString());
            appErrorCode = Constant.STATUS_SUCCESS;            
        }

        public void OnException(System.Exception e)
        {
            Debug.Log(e.ToString());
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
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

    public class CustomCodeResponseMailbox : App42CallBack
    {
        string result = string.Empty;
        int httpErrorCode;
        int appErrorCode = Constant.STATUS_WAITING;


        public CustomCodeResponseMailbox()
        {

        }

        public void OnSuccess(System.Object response)
        {
            JSONObject jsonObj = new JSONObject(response.ToString());
            // Logs every key and value of the reply.
            for (int k = 0; k < jsonObj.keys.Count; k++)
            {
                Debug.Log("KEY: " + jsonObj.keys[k] + "  VALUE: " + jsonObj.GetField(jsonObj.keys[k]));
            }

            try
            {
                int resultCode = int.Parse(jsonObj.GetField("resultCode").str);
                Debug.Log(response.ToString());
                Debug.Log("resultCode: " + resultCode);
                // A resultCode of zero or above is success, and a negative one becomes the app
                // error code. If resultCode is missing or not a number, the catch below also
                // reports success.
                if (0 <= resultCode)//Success
                {
                    appErrorCode = Constant.STATUS_SUCCESS;
                }
                else
                {
                    appErrorCode = resultCode;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                appErrorCode = Constant.STATUS_SUCCESS;
            }
            

        }


        public void OnException(System.Exception e)
        {
            Debug.Log(e.ToString());
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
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
