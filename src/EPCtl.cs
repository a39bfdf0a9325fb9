/*
 * Activates only the object at idx and deactivates the rest; an out-of-range idx deactivates all
 * of them.
 */
using UnityEngine;

public class EPCtl : MonoBehaviour {
    public GameObject[] eps;

    public void ActiveEP(int idx)
    {
        for (int i = 0; i < eps.Length; i++)
        {
            if (idx == i)
            {
                eps[i].SetActive(true);
            }
            else
            {
                eps[i].SetActive(false);
            }
        }
    }
}
