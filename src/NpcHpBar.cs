/*
 * Sets the front sprite's fill to the current share of maximum HP.
 */
using UnityEngine;

public class NpcHpBar : MonoBehaviour {

    public UISprite f;
    public UISprite b;

    public void SetBar(float curhp, float maxhp)
    {
        f.fillAmount = curhp / maxhp;
    }
}
