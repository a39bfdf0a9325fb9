using UnityEngine;
using System.Collections;

// 리소스를 읽는 매니저: 만든 뒤 Load 가 끝날 때까지 기다린다.
// isDontDestroy 가 false 이면 미션 씬에만 있는 매니저 (씬이 바뀌면 사라진다)
public class SingletonGO2<T> : SingletonGO<T> where T : SingletonGO2<T>
{
	public static IEnumerator LoadManager(bool isDontDestroy)
	{
		T mgr = CreateManager(isDontDestroy);
		yield return mgr.StartCoroutine(mgr.Load());
	}

	protected virtual IEnumerator Load(bool loadAll = true)
	{
		yield break;
	}
}
