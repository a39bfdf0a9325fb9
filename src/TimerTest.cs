/*
 * Unity test screen for the App42 timer service. Each button sends one timer call for the timer
 * named timerName through a single shared TimerResponse, and OnGUI shows that callback's latest
 * result in a text area.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.timer;
using AssemblyCSharp;

public class TimerTest : MonoBehaviour {

		private ServiceAPI sp;

		private TimerService timerService;
		
		Constant cons = Constant.Instance;

		public string timerName = "HeartTimerName1";

		/// <summary>
		/// Public fields are serialized by Unity, so timerName and timeInSeconds can be changed in
		/// the Inspector.
		/// </summary>
		public int timeInSeconds = 120;

		public string success;

		public string userName = string.Empty;

		/// <summary>
		/// Shared by every button, so each reply overwrites the text left by the previous one.
		/// </summary>
		private TimerResponse callBack = new TimerResponse();
		
		void Start () 
		{
				// Start has to run before any button is used, because every call goes through sp.
				// userName is copied once here, so later changes to cons.userName are not seen.
				sp = new ServiceAPI(cons.apiKey, cons.secretKey);		
				userName = cons.userName;
		}

		// Update is called once per frame
		void Update () 
		{
		
		}

		void OnGUI()
		{
						
				// Refreshes the text only in the first second of each two-second span. For
				// example, at Time.time 4.2 the remainder is 0.2 and the text updates, but at 3.4
				// it is 1.4 and it does not.
				if ( (Time.time % 2.0f) < 1.0f)
				{	
					success=callBack.getResult();
				}
			
				GUI.TextArea(new Rect(10,5,1300,175),success);

			if(GUI.Button(new Rect(50,200,200,30),"Create Or Update Timer"))
			{
					// A new TimerService is built on each click, all from the same ServiceAPI.
					timerService = sp.BuildTimerService();
				timerService.CreateOrUpdateTimer(timerName,timeInSeconds,callBack);
			}
			if(GUI.Button(new Rect(260,200,200,30),"Start Timer"))
			{
					timerService = sp.BuildTimerService();
				timerService.StartTimer(timerName, userName, callBack);
			}
			if(GUI.Button(new Rect(470,200,200,30),"Is Timer Active"))
			{
					timerService = sp.BuildTimerService();
				timerService.IsTimerActive(timerName, userName, callBack);
			}
			if(GUI.Button(new Rect(680,200,200,30),"Cancel Timer"))
			{
					timerService = sp.BuildTimerService();
				timerService.CancelTimer(timerName, userName,callBack);
			}
			if(GUI.Button(new Rect(890,200,200,30),"Delete Timer"))
			{
					timerService = sp.BuildTimerService();
					// Create and Delete take only the timer name, while Start, IsTimerActive and
					// Cancel also pass userName.
					timerService.DeleteTimer(timerName, callBack);
			}
			if(GUI.Button(new Rect(50,250,200,30),"Get Current Time"))
			{
					timerService = sp.BuildTimerService();
					timerService.GetCurrentTime(callBack);
			}
		}
}
