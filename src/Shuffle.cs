// start 이상 end 미만의 값을 섞은 배열
public class Shuffle
{
	public static int[] ShuffleData(int start, int end)
	{
		int[] data = new int[end > start ? end - start : 0];
		for (int i = 0; i < data.Length; ++i)
			data[i] = start + i;

		for (int i = data.Length - 1; i > 0; --i)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int temp = data[i];
			data[i] = data[j];
			data[j] = temp;
		}

		return data;
	}

	// 0 이상 count 미만의 번호를 섞은 배열
	public static int[] ShuffleIndex(int count)
	{
		return ShuffleData(0, count);
	}
}
