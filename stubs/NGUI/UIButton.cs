// Stands in for NGUI's buttons: UIButtonColor (state and colors shown on the target widget) and
// UIButton (isEnabled).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	Color mStartingColor, mDefaultColor;
	bool mInit;
	State mState = State.Normal;

	UIWidget Target()
	{
		if (!mInit)
		{
			mInit = true;
			if (tweenTarget == null) tweenTarget = gameObject;
			UIWidget w = tweenTarget.GetComponent<UIWidget>();
			mStartingColor = mDefaultColor = w != null ? w.color : Color.white;
		}
		return tweenTarget.GetComponent<UIWidget>();
	}
	void Show()
	{
		UIWidget w = Target();
		// The color changes at once, while NGUI's UIButtonColor tweens toward it over a duration.
		if (w != null) w.color = mState == State.Normal ? mDefaultColor : mState == State.Hover ? hover : mState == State.Pressed ? pressed : disabledColor;
	}
	public Color defaultColor
	{
		get { Target(); return mDefaultColor; }
		set { Target(); mDefaultColor = value; if (mState == State.Normal) Show(); }
	}
	public void ResetDefaultColor() { defaultColor = mStartingColor; }
	public State state { get { return mState; } set { mState = value; Show(); } }
}

public class UIButton : UIButtonColor
{
	public bool isEnabled
	{
		get { return enabled && state != State.Disabled; }
		// Unlike NGUI, which also switches the button's collider, this stub only sets the state.
		set { state = value ? State.Normal : State.Disabled; }
	}
}
