/*
 * Loads the Resources assets named in list into Objects, slot for slot, and instantiates them by
 * index. SingletonGO2.LoadManager runs Load once after creating the manager. With loadAll true
 * every path loads at once; otherwise each loads on its first Create. Until Load runs, Objects is
 * empty and every Create returns null.
 */
using UnityEngine;
using System.Collections;

// list 의 경로로 리소스를 읽어 Objects 에 두고, 번호로 만든다.
public class ResourceManager<T> : SingletonGO2<T> where T : ResourceManager<T>
{
	public ResourceInfo[] list = new ResourceInfo[0];

	[System.NonSerialized]
	public Object[] Objects = new Object[0];

	// loadAll 이 false 이면 처음 만들 때 읽는다 (LoadObject)
	protected override IEnumerator Load(bool loadAll = true)
	{
		Objects = new Object[list.Length];

		if (loadAll)
		{
			for (int i = 0; i < list.Length; ++i)
				LoadObject(i);
		}

		yield return null;
	}

	public void LoadObject(int idx)
	{
		if (!string.IsNullOrEmpty(list[idx].path))
		{
			Objects[idx] = Resources.Load(list[idx].path);
			if (Objects[idx] == null)
				Debug.Log(typeof(T).Name + " Load Error!:: " + list[idx].path);
		}
	}

	public GameObject Create(int idx)
	{
		return Create(idx, Vector3.zero, Quaternion.identity);
	}

	public GameObject Create(int idx, Vector3 pos, Quaternion rot)
	{
		if (idx < 0 || idx >= Objects.Length || string.IsNullOrEmpty(list[idx].path))
		{
			Debug.Log(typeof(T).Name + " Create Idx Error!:: " + idx.ToString());
			return null;
		}

		if (Objects[idx] == null)
			LoadObject(idx);

		// A path that fails to load leaves its slot null, so each later Create calls
		// Resources.Load again and returns null.
		if (Objects[idx] == null)
			return null;

		return (GameObject)Instantiate(Objects[idx], pos, rot);
	}
}
