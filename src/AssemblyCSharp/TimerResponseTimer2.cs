/*
 * Callback for an App42 timer request that tracks the second heart slot,
 * HeartTimerMgr.Instance.timeCheck2, where DateTime.MaxValue means no end time is recorded. The
 * first Timer reply stores that timer's end time.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.timer;


namespace AssemblyCSharp
{
	public class TimerResponseTimer2:App42CallBack
	{
		private string result = string.Empty;
		
		public TimerResponseTimer2()
		{
		}
		
		public void OnSuccess(object obj)
		{
			if(obj is Timer)
			{
				Timer timerObj = (Timer)obj;
				
				if(HeartTimerMgr.Instance.timeCheck2.Equals(DateTime.MaxValue))
				{
					HeartTimerMgr.Instance.timeCheck2 = timerObj.GetEndTime();
				}
				else
				{
					if(!timerObj.GetIsTimerActive())
					{
						// HeartTimerAdd runs while timeCheck2 still holds the old end time, and
						// the slot is reset to empty only afterwards.
						HeartTimerMgr.Instance.HeartTimerAdd();
						HeartTimerMgr.Instance.timeCheck2 = DateTime.MaxValue;
					}
					else
					{
						HeartTimerMgr.Instance.timeCheck2 = timerObj.GetEndTime();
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
