using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.timer;


namespace AssemblyCSharp
{
	/// <summary>
	/// Callback for the timer test screen. It keeps the text of the latest Timer reply or exception
	/// so the screen can poll it through getResult.
	/// </summary>
	public class TimerResponse:App42CallBack
	{
		private string result = string.Empty;
		
		public TimerResponse()
		{
		}

		
		/**
	     * Result of the Asynchronous API calls will be notified via this method. 
	     * A Timer response is logged and kept as the result.
	     * 
	     * @param obj - Response of the Asynchronous API calls
	     */
		public void OnSuccess(object obj)
		{
			try 
			{
				// A reply that is not a Timer leaves result unchanged, so the previous text stays
				// on screen.
				if(obj is Timer)
				{
					Timer timerObj = (Timer)obj;
										 
                    Debug.Log("Timer Name is: " + timerObj.GetName());

					Debug.Log("Time is: " +  timerObj.GetTimeInSeconds());

					Debug.Log("isTimerActive: " +  timerObj.isTimerActive);

					Debug.Log("timeInSeconds: " +  timerObj.timeInSeconds);
					
					result=timerObj.ToString();          

					Debug.Log("TIME: " + (timerObj.GetEndTime()-timerObj.GetStartTime()).ToString());
					Debug.Log(timerObj.GetCurrentTime());
					Debug.Log(DateTime.Now);
					Debug.Log("End Time : " + timerObj.GetEndTime());
					Debug.Log("Max Time : " + DateTime.MaxValue);

				}
			}  
			catch (App42Exception ex)
			{
				result = ex.ToString() ;
				
				Debug.Log("App42Exception : " + ex);
			}
		}
		
		/**
	     * Exceptions of the Asynchronous API calls will be notified via this method. 
	     * @param e - Exception
	     */
			
		public void OnException(Exception e)
		{ 
			result= e.ToString();
			
			Debug.Log("EXCEPTION  :  " + e);
		}
		
		/**
	     * Returns the last result of the API calls
	     * @return result
	     */
		public string getResult()
		{		
			return result ;  
		}
	}
}
