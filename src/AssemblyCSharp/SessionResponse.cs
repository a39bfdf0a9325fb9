/*
 * Holds four App42 session callbacks that each record the end of one request in the same three
 * fields: result text, HTTP error code, and an app error code that starts at STATUS_WAITING. A
 * caller issues the request and then polls getAppErrorCode until that value changes. The create
 * callback stores the new session id in Constant.Instance. The get-all callback copies each
 * returned attribute into SessionMgr under its own name, while the set-attribute callback stores
 * the returned values under Constant.Instance.attributeName. The remove-all callback only logs the
 * reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TagPlus;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.session;
using TagPlus.Page;
using TagPlus.Control;

namespace AssemblyCSharp
{
    /// <summary>
    /// Mirrors the server's session attributes into the local SessionMgr store when they are
    /// fetched.
    /// </summary>
    public class SessionResponseGetAllAttributes : App42CallBack
    {
        int httpErrorCode;
        string result = string.Empty;
        int appErrorCode = Constant.STATUS_WAITING;

        public void OnSuccess(object session) 
        {
            // A reply of any other type leaves appErrorCode at STATUS_WAITING, so a poller keeps
            // waiting.
            if(session is Session)
            {
              	Session sessionObj = (Session) session;
                // result holds the session's text only after a Session reply; otherwise it stays
                // empty until an exception arrives.
                result = sessionObj.ToString();
                Debug.Log("UserName is : " + sessionObj.GetUserName());
                Debug.Log("SesionId is : " + sessionObj.GetSessionId());
                Debug.Log("TotalRecords is : " + sessionObj.GetTotalRecords());
                Debug.Log("InvalidateOn is : " + sessionObj.GetInvalidatedOn());
                Debug.Log("Response is : " + sessionObj.GetStrResponse());					
                Debug.Log("AttributeList is : " + sessionObj.GetAttributeList());
                
    
                // A null attribute list still counts as success, but nothing is added to
                // SessionMgr.
                if(sessionObj.GetAttributeList() != null)
                {
                    IList<Session.Attribute> attrList = sessionObj.GetAttributeList();
                    for(int i = 0; i < attrList.Count; i++)
                    {						
                        Debug.Log("Name is : " + attrList[i].GetName());
                        Debug.Log("Type is : " + attrList[i].GetType());
                        Debug.Log("Value is : " + attrList[i].GetValue());
						
						// AddSession replaces any entry of the same name, so if a name appears
						// twice in the list, the later value is the one kept.
						SessionMgr.Instance.AddSession(attrList[i].GetName(), attrList[i].GetValue());
                    } 
                }
                appErrorCode = Constant.STATUS_SUCCESS;
            }
        }
        
        /// <summary>
        /// Both codes come from the exception. appErrorCode then leaves STATUS_WAITING, which tells
        /// a poller the call has ended.
        /// </summary>
        public void OnException(System.Exception e)
        {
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
        
        /// <summary>
        /// Returns STATUS_WAITING before any reply, STATUS_SUCCESS after a Session reply, or the
        /// server's app error code after an exception.
        /// </summary>
        public int getAppErrorCode()
        {
            return appErrorCode;
        }
    }
    
    /// <summary>
    /// Keeps only the id of the created session; result stays empty after a successful reply.
    /// </summary>
    public class SessionResponseGetSessionIsCreate : App42CallBack
    {
        int httpErrorCode;
        string result = string.Empty;
        int appErrorCode = Constant.STATUS_WAITING;

        public void OnSuccess(object session) 
        {
            if(session is Session)
            {
              	Session sessionObj = (Session) session;
                
			    // Overwrites any earlier id held in the shared Constant.Instance, where other code
			    // can read it after this callback has run.
			    Constant.Instance.sessionId = sessionObj.GetSessionId();
                Debug.Log("Constant.Instance.sessionId : " + Constant.Instance.sessionId);
                appErrorCode = Constant.STATUS_SUCCESS;
            }           
        }
        
        public void OnException(System.Exception e)
        {
            result = e.ToString();
            // As in the other callbacks, the cast requires an App42Exception and runs after result
            // has been set.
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

    /// <summary>
    /// Logs the returned session and its attributes but changes no local state, so any SessionMgr
    /// entries stay as they were.
    /// </summary>
    public class SessionResponseRemoveAllAttributes : App42CallBack
    {
        int httpErrorCode;
        string result = string.Empty;
        int appErrorCode = Constant.STATUS_WAITING;

        public void OnSuccess(object session) 
        {
            if(session is Session)
            {
              	Session sessionObj = (Session) session;
                result = sessionObj.ToString();
                Debug.Log("UserName is : " + sessionObj.GetUserName());
                Debug.Log("SesionId is : " + sessionObj.GetSessionId());
                Debug.Log("TotalRecords is : " + sessionObj.GetTotalRecords());
                Debug.Log("InvalidateOn is : " + sessionObj.GetInvalidatedOn());
                Debug.Log("Response is : " + sessionObj.GetStrResponse());					
                Debug.Log("AttributeList is : " + sessionObj.GetAttributeList());
                
    
                if(sessionObj.GetAttributeList() != null)
                {
                    IList<Session.Attribute> attrList = sessionObj.GetAttributeList();
                    for(int i = 0; i < attrList.Count; i++)
                    {						
                        Debug.Log("Name is : " + attrList[i].GetName());
                        Debug.Log("Type is : " + attrList[i].GetType());
                        Debug.Log("Value is : " + attrList[i].GetValue());
                    } 
                }


                // Success is set once the reply is a Session, whether or not its attribute list is
                // null.
                appErrorCode = Constant.STATUS_SUCCESS;
            }

            return ;
        }
        
        public void OnException(System.Exception e)
        {
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
            httpErrorCode = ex.GetHttpErrorCode();
            appErrorCode = ex.GetAppErrorCode();
            
            return ;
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
    
    /// <summary>
    /// Copies the value confirmed by the server into SessionMgr under the attribute name kept in
    /// Constant.Instance.
    /// </summary>
    public class SessionResponseSetAttribute : App42CallBack
    {
        int httpErrorCode;
        string result = string.Empty;
        int appErrorCode = Constant.STATUS_WAITING;

        public void OnSuccess(object session) 
        {
            if(session is Session)
            {
              	Session sessionObj = (Session) session;
                result = sessionObj.ToString();
                Debug.Log("UserName is : " + sessionObj.GetUserName());
                Debug.Log("SesionId is : " + sessionObj.GetSessionId());
                Debug.Log("TotalRecords is : " + sessionObj.GetTotalRecords());
                Debug.Log("InvalidateOn is : " + sessionObj.GetInvalidatedOn());
                Debug.Log("Response is : " + sessionObj.GetStrResponse());					
                Debug.Log("AttributeList is : " + sessionObj.GetAttributeList());
 
                // With a null list nothing is stored locally, yet the call is still reported as
                // STATUS_SUCCESS.
                if(sessionObj.GetAttributeList() != null)
                {
                    IList<Session.Attribute> attrList = sessionObj.GetAttributeList();
                    for(int i = 0; i < attrList.Count; i++)
                    {						
                        Debug.Log("Name is : " + attrList[i].GetName());
                        Debug.Log("Type is : " + attrList[i].GetType());
                        Debug.Log("Value is : " + attrList[i].GetValue());
						
						// Every value is stored under the one name in
						// Constant.Instance.attributeName, so that name must be set before the
						// reply arrives; with two attributes, the second value replaces the first.
						SessionMgr.Instance.AddSession(Constant.Instance.attributeName, attrList[i].GetValue());
                    } 
                }

                appErrorCode = Constant.STATUS_SUCCESS;
            }

            return ;
        }
        
        public void OnException(System.Exception e)
        {
            result = e.ToString();
            App42Exception ex = (App42Exception)e;
            httpErrorCode = ex.GetHttpErrorCode();
            // After this, getAppErrorCode returns the server's code in place of STATUS_WAITING,
            // which tells a poller the request has ended.
            appErrorCode = ex.GetAppErrorCode();
            
            return ;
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
