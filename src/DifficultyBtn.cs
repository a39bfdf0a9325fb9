/*
 * Difficulty buttons share one static DifficultyLevel. Each button stores its tween's colors in
 * Awake. Every frame, the selected button tweens between those colors, and the others get the
 * sprite's base color at both ends, so they stay still. Select stores modeIdx and refreshes
 * mission info.
 */
using UnityEngine;

public class DifficultyBtn : MonoBehaviour
{
    public int modeIdx;
    private UISprite sprite;
    private Color color;
    private TweenColor tweenColor;
    private Color from;
    private Color to;
    /// <summary>
    /// Used by EpisodeCtl.CurrentMissionIdx as a row offset from the base mission.
    /// </summary>
    public static int DifficultyLevel;

    public AudioClip clip;

    void Awake()
    {
        sprite = gameObject.GetComponent<UISprite>();
        color = sprite.color;
        tweenColor = gameObject.GetComponent<TweenColor>();
        from = tweenColor.from;
        to = tweenColor.to;
    }

    void LateUpdate()
    {
        if (DifficultyLevel == modeIdx)
        {
            tweenColor.from = from;
            tweenColor.to = to;    
        }
        else
        {
            tweenColor.from = color;
            tweenColor.to = color;
        }
    }

    public void Select()
    {
        NGUITools.PlaySound(clip);
        DifficultyLevel = modeIdx;
        TagMgr.MissionInfoCtl.UpdateMission();
    }
}
