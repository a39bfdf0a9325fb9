// Stands in for NGUI's input and layout controls: UIInput, UIProgressBar/UISlider, UIScrollView,
// UIGrid (Reposition lays children out for real), tweens that hold their ends, NGUITools sound,
// and UICamera, which delivers a touch as NGUI does (OnPress/OnClick messages) for the host.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount;
	public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(x, y); }
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(0, -cellHeight * i, t.localPosition.z);
			i++;
		}
	}
}

public class TweenColor : MonoBehaviour
{
	public Color from = Color.white, to = Color.white;
}

public class TweenScale : MonoBehaviour { }

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f); }
	public static AudioSource PlaySound(AudioClip clip, float volume)
	{
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return null;
		Camera cam = Camera.main;
		GameObject go = cam != null ? cam.gameObject : new GameObject("NGUI Sound");
		AudioSource source = go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.Play();
		return source;
	}
}

public class UICamera : MonoBehaviour
{
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// Host side: a tap on the object, as NGUI delivers it (a disabled button's collider is off: no tap).
	public static void Click(GameObject go)
	{
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && !b.isEnabled) return;
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
	}
}
