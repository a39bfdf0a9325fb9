using UnityEngine;
using System.Collections;
using System.Reflection;

// 게임 오브젝트 매니저: 프리팹(Resources 의 클래스 이름)으로 만들고 TagMgr 에 등록한다.
public class SingletonGO<T> : MonoBehaviour where T : MonoBehaviour
{
	public static IEnumerator LoadManager()
	{
		CreateManager(true);
		yield return null;
	}

	protected static T CreateManager(bool isDontDestroy)
	{
		string name = typeof(T).Name;
		Object prefab = Resources.Load(name);
		GameObject obj = (prefab != null) ? (GameObject)Instantiate(prefab) : new GameObject(name);
		obj.name = name;

		T mgr = obj.GetComponent<T>();
		if (mgr == null)
			mgr = obj.AddComponent<T>();

		// 씬이 바뀌어도 남는 매니저 (LoadingMgr 에서 한 번 만들고 계속 쓴다)
		if (isDontDestroy)
			DontDestroyOnLoad(obj);

		foreach (FieldInfo field in typeof(TagMgr).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if (field.FieldType == typeof(T))
				field.SetValue(null, mgr);
		}

		if (Debug.isDebugBuild)
			Debug.Log("LoadManager : " + name);

		return mgr;
	}
}
