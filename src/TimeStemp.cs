using System;

// 유닉스 시간 (초)
public class TimeStemp
{
	public static int GetTimeStemp()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	// 다음 날 0시 (현지 시간)
	public static int GetNextDay()
	{
		return (int)new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds();
	}
}
