/*
 * Shows a label for deleteTime seconds of scaled time, hiding it while Time.timeScale is 0, and
 * then destroys the whole object.
 */
using UnityEngine;

public class DropItemText : MonoBehaviour
{
  public UILabel text;
  public float deleteTime = 1.5f;
  
  public void SetText(string t)
  {
      text.text = t;
  }
	
  void LateUpdate()
  {
    deleteTime -= Time.deltaTime;
    if (Time.timeScale == 0)
    {
      text.gameObject.SetActive(false);
    }
    else
    {
      if (false == text.gameObject.activeSelf)
      {
        text.gameObject.SetActive(true);
      }
    }    

    if (0 > deleteTime)
      DestroyObject(this.gameObject);
  }
}
