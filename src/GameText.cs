/*
 * Shows a UI table text when TextIdx is not negative, then hides the object after DeleteTime
 * seconds and restores the timer so the object can be shown again.
 */
using UnityEngine;

public class GameText : MonoBehaviour {
    public UILabel textLable;
    private float DeleteTimeBackup;
    public float DeleteTime = 3.0f;
    public int TextIdx = 111;
	// Use this for initialization
	void Start () 
	{
	    DeleteTimeBackup = DeleteTime;
        if (-1 < TextIdx)
        {
            textLable.text = TableMgr.Text_UIGetText(TextIdx);
        }
	}
	
	// Update is called once per frame
    void LateUpdate()
    {
        DeleteTime -= Time.deltaTime;
        if (DeleteTime < 0)
        {
            DeleteTime = DeleteTimeBackup;
            this.gameObject.SetActive(false);
        }
    }
}
