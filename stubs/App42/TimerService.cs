// Stands in for the App42 SDK's timer service and its Timer result
// (com.shephertz.app42.paas.sdk.csharp.timer). Timers are defined by name and length, run per user,
// and read the server clock (App42Server.Now, which follows the engine's frames).
using System;
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.timer
{
	public class TimerService
	{
		internal TimerService() { }

		public void CreateOrUpdateTimer(string timerName, long timeInSeconds, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				// Unlike the App42 SDK, which sends timer calls to the App42 cloud, this stub
				// keeps timer lengths in App42Server.Timers and user runs in App42Server.Started,
				// and takes every time it reports from App42Server.Now.
				App42Server.Timers[timerName] = timeInSeconds;
				return new Timer(timerName, timeInSeconds, default(DateTime), default(DateTime), App42Server.Now, false);
			});
		}

		public void StartTimer(string timerName, string userName, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				long seconds = Seconds(timerName);
				DateTime now = App42Server.Now;
				App42Server.Started[timerName + "/" + userName] = new DateTime[] { now, now.AddSeconds(seconds) };
				return new Timer(timerName, seconds, now, now.AddSeconds(seconds), now, true);
			});
		}

		public void IsTimerActive(string timerName, string userName, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				long seconds = Seconds(timerName);
				DateTime[] run = Run(timerName, userName);
				DateTime now = App42Server.Now;
				return new Timer(timerName, seconds, run[0], run[1], now, now < run[1]);
			});
		}

		public void CancelTimer(string timerName, string userName, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				long seconds = Seconds(timerName);
				DateTime[] run = Run(timerName, userName);
				App42Server.Started.Remove(timerName + "/" + userName);
				return new Timer(timerName, seconds, run[0], run[1], App42Server.Now, false);
			});
		}

		public void DeleteTimer(string timerName, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				long seconds = Seconds(timerName);
				App42Server.Timers.Remove(timerName);
				foreach (string key in new List<string>(App42Server.Started.Keys))
					if (key.StartsWith(timerName + "/")) App42Server.Started.Remove(key);
				return new Timer(timerName, seconds, default(DateTime), default(DateTime), App42Server.Now, false);
			});
		}

		public void GetCurrentTime(App42CallBack callBack)
		{
			App42Server.Answer(callBack, () => new Timer(null, 0, default(DateTime), default(DateTime), App42Server.Now, false));
		}

		static long Seconds(string timerName)
		{
			long seconds;
			if (!App42Server.Timers.TryGetValue(timerName, out seconds))
				throw new App42Exception("Timer with the name '" + timerName + "' does not exist.", 404, 2700);
			return seconds;
		}

		static DateTime[] Run(string timerName, string userName)
		{
			DateTime[] run;
			if (!App42Server.Started.TryGetValue(timerName + "/" + userName, out run))
				throw new App42Exception("Timer '" + timerName + "' is not started for the user '" + userName + "'.", 404, 2701);
			return run;
		}
	}

	public class Timer
	{
		readonly string name;
		readonly DateTime startTime, endTime, currentTime;
		public readonly long timeInSeconds;
		public readonly bool isTimerActive;

		internal Timer(string name, long timeInSeconds, DateTime startTime, DateTime endTime, DateTime currentTime, bool isTimerActive)
		{
			this.name = name; this.timeInSeconds = timeInSeconds; this.startTime = startTime; this.endTime = endTime;
			this.currentTime = currentTime; this.isTimerActive = isTimerActive;
		}

		public string GetName() { return name; }
		public long GetTimeInSeconds() { return timeInSeconds; }
		public bool GetIsTimerActive() { return isTimerActive; }
		public DateTime GetStartTime() { return startTime; }
		public DateTime GetEndTime() { return endTime; }
		public DateTime GetCurrentTime() { return currentTime; }

		public override string ToString()
		{
			return App42Server.Json(new { name, timeInSeconds, startTime, endTime, currentTime, isTimerActive });
		}
	}
}
