/*
 * Callback for an App42 timer request that keeps HeartTimerMgr.Instance.timeCheck1 in step with
 * the returned Timer, using DateTime.MaxValue to mark an empty slot. Replies that are not a Timer
 * are ignored and leave result unchanged.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.timer;


namespace AssemblyCSharp
{
	public class TimerResponseTimer1:App42CallBack
	{
		private string result = string.Empty;
		
		public TimerResponseTimer1()
		{
		}
		
		public void OnSuccess(object obj)
		{
			if(obj is Timer)
			{
				Timer timerObj = (Timer)obj;
				if(HeartTimerMgr.Instance.timeCheck1.Equals(DateTime.MaxValue))
				{
					HeartTimerMgr.Instance.timeCheck1 = timerObj.GetEndTime();
				}
				else
				{
					// Reached only when an end time is already stored. An inactive timer first
					// empties the slot and then calls HeartTimerAdd.
					if(!timerObj.isTimerActive)
					{
						HeartTimerMgr.Instance.timeCheck1 = DateTime.MaxValue;

						HeartTimerMgr.Instance.HeartTimerAdd();
					}
					else
					{
						HeartTimerMgr.Instance.timeCheck1 = timerObj.GetEndTime();
					}
				}

				result=timerObj.ToString();       
				Debug.Log(result);
			}
		}
		
		public void OnException(Exception e)
		{ 
			result= e.ToString();
			
			Debug.Log("EXCEPTION  :  " + e);
		}
		
		public string getResult()
		{		
			return result ;  
		}
	}
}
