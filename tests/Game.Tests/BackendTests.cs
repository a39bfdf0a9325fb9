// Jobs 4 and 5: the backend timer panel's buttons and the heart timers, through the game's own
// callbacks and the backend stand-in.
using System;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.timer;
using UnityEngine;
using Xunit;

public class BackendTests
{
    // The panel shows the last answer, refreshed in the first second of every two.
    static string Press(TimerTest panel, string button)
    {
        Host.PressGuiButton(button);
        // Steps 61 frames before reading success, so each check in the sequence sees the answer to
        // this press rather than the one before.
        Host.Step(61);
        return panel.success;
    }

    [Fact] // job 4
    public void TimerPanel_EachButtonShowsTheBackendsAnswer()
    {
        TestWorld.Fresh();
        TimerTest panel = new GameObject("TimerTest").AddComponent<TimerTest>();
        panel.timeInSeconds = 60;
        // One frame passes before the first press, so the new panel has run a frame of its own
        // before any button is pressed.
        Host.Step();
        Assert.Contains("\"timeInSeconds\":60", Press(panel, "Create Or Update Timer"));
        Assert.Contains("\"isTimerActive\":true", Press(panel, "Start Timer"));
        Assert.Contains("\"isTimerActive\":true", Press(panel, "Is Timer Active"));
        // The order matters: Cancel leaves the timer but inactive, so the next check answers that
        // it is not started; Delete then removes it, so the following Start answers that it does
        // not exist.
        Assert.Contains("\"isTimerActive\":false", Press(panel, "Cancel Timer"));
        Assert.Contains("is not started", Press(panel, "Is Timer Active"));
        Assert.Contains("\"name\":\"HeartTimerName1\"", Press(panel, "Delete Timer"));
        Assert.Contains("does not exist", Press(panel, "Start Timer"));
        Assert.Contains("\"currentTime\"", Press(panel, "Get Current Time"));
    }

    [Fact] // job 5
    public void HeartTimer_RecordsItsEnd_AndAddsAHeartWhenItRunsOut()
    {
        TestWorld.Fresh();
        TimerService timers = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey).BuildTimerService();
        // A timer of length 2, started for the user pilot; the heart checks below pass
        // TimerResponseTimer1 objects, and their answers are what change HeartTimerMgr.
        timers.CreateOrUpdateTimer("HeartTimerName1", 2, new TimerResponse());
        timers.StartTimer("HeartTimerName1", "pilot", new TimerResponse());
        Host.Step(2);

        timers.IsTimerActive("HeartTimerName1", "pilot", new TimerResponseTimer1());
        Host.Step();
        DateTime end = HeartTimerMgr.Instance.timeCheck1;
        Assert.NotEqual(DateTime.MaxValue, end);
        // A second check while the timer still runs must leave the recorded end unchanged and give
        // no heart yet.
        timers.IsTimerActive("HeartTimerName1", "pilot", new TimerResponseTimer1());
        Host.Step();
        Assert.Equal(end, HeartTimerMgr.Instance.timeCheck1);
        Assert.Equal(0, HeartTimerMgr.Instance.heart);

        // 90 frames run the 2-long timer out; the next check must add exactly one heart and put
        // timeCheck1 back to DateTime.MaxValue, the value it must not hold while a timer is
        // recorded.
        Host.Step(90);
        timers.IsTimerActive("HeartTimerName1", "pilot", new TimerResponseTimer1());
        Host.Step();
        Assert.Equal(1, HeartTimerMgr.Instance.heart);
        Assert.Equal(DateTime.MaxValue, HeartTimerMgr.Instance.timeCheck1);
    }
}
