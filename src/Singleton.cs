// 게임 오브젝트가 없는 매니저의 단일 인스턴스 (처음 쓸 때 만든다)
public class Singleton<T> where T : class, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}
}
