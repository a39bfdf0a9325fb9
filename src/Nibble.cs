// 한 바이트를 4비트 두 개로 나누어 쓴다 (연구 횟수: 상위 = 0번 타입, 하위 = 1번 타입)
public class Nibble
{
	public static int GetHigh(byte b)
	{
		return (b >> 4) & 0x0F;
	}

	public static int GetLow(byte b)
	{
		return b & 0x0F;
	}

	public static void SetHigh(int value, ref byte b)
	{
		b = (byte)(((value & 0x0F) << 4) | (b & 0x0F));
	}

	public static void SetLow(int value, ref byte b)
	{
		b = (byte)((b & 0xF0) | (value & 0x0F));
	}
}
