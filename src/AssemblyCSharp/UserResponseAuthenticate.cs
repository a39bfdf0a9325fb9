/*
 * Receives the reply to an App42 user login and exposes its text and status codes. A single User
 * reply also writes the session id and account-lock flag into the shared Constant.Instance, where
 * other code can read them.
 */
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;


namespace AssemblyCSharp
{
	/// <summary>
	/// Records the outcome of a login. appErrorCode stays at STATUS_WAITING until a reply or
	/// exception arrives, so callers can poll it.
	/// </summary>
	public class UserResponseAuthenticate: App42CallBack
	{

		int httpErrorCode;
		
		string result = string.Empty;

		int appErrorCode = Constant.STATUS_WAITING;

		public UserResponseAuthenticate()
		{
		}

		public void OnSuccess(object user)
		{
			try 
			{
				// A lone User is the only path that stores a session id. Any other reply is cast
				// to a user list.
				if(user is User){
					User userData = (User)user;
					result=userData.ToString();  
					Constant.Instance.sessionId = userData.GetSessionId();
					Constant.Instance.IsAccountLocked = userData.IsAccountLocked();
				}else{
					IList<User> userList = (IList<User>)user;
					// Only the first user's text is kept, and Constant.Instance is left untouched.
					result=userList[0].ToString();  
				}
				// Set after the session data is stored, so code polling for success finds the
				// session id already in place.
				appErrorCode = Constant.STATUS_SUCCESS;
			} 
			catch (App42Exception ex)
			{

				// An App42Exception thrown while reading the reply is recorded the same way as one
				// passed to OnException.
				result = ex.ToString();

				httpErrorCode = ex.GetHttpErrorCode();

				appErrorCode = ex.GetAppErrorCode();

			}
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

	}
}
