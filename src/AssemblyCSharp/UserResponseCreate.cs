using System;
using com.shephertz.app42.paas.sdk.csharp;


namespace AssemblyCSharp
{
	/// <summary>
	/// Records the outcome of an account creation. appErrorCode stays at STATUS_WAITING until a
	/// reply or exception arrives, so callers can poll it.
	/// </summary>
	public class UserResponseCreate: App42CallBack
	{

		int appErrorCode = Constant.STATUS_WAITING;

		public UserResponseCreate()
		{
		}

		public void OnSuccess(object user)
		{
			appErrorCode = Constant.STATUS_SUCCESS;
		}

		public void OnException(Exception e)
		{
			App42Exception ax = (App42Exception)e;

			appErrorCode = ax.GetAppErrorCode();
		}

		public int getAppErrorCode()
		{ 
			return appErrorCode ;
		}

	}
}
