public class Global
{
	// value 의 percent % 값
	public static int GetPercentToValue(int value, int percent)
	{
		return value * percent / 100;
	}
}
