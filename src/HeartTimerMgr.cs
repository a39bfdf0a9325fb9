using System;
using UnityEngine;

// 하트 타이머 1~5 (App42 타이머 응답이 끝난 시간을 적고, 타이머가 끝나면 하트를 하나 준다)
// DateTime.MaxValue 는 아직 끝난 시간을 모르는 상태
public class HeartTimerMgr : Singleton<HeartTimerMgr>
{
	public DateTime timeCheck1 = DateTime.MaxValue;
	public DateTime timeCheck2 = DateTime.MaxValue;
	public DateTime timeCheck3 = DateTime.MaxValue;
	public DateTime timeCheck4 = DateTime.MaxValue;
	public DateTime timeCheck5 = DateTime.MaxValue;

	public int heart = 0;

	public void HeartTimerAdd()
	{
		heart++;

		if (Debug.isDebugBuild)
			Debug.Log("HeartTimerMgr heart : " + heart);
	}
}
