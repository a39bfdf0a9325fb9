/*
 * Shows the terms-agreement popup through an Android Java object as soon as the component starts,
 * then waits for two separate agreement callbacks. Once both have arrived, it moves to the next
 * logo step, or waits three seconds first when isLoadMoregames is set.
 */
using UnityEngine;
using System.Collections;
 
public class AgreedVelrovo : MonoBehaviour
{
    private AndroidJavaObject _agreejavaObject;
    
    [SerializeField]
    private bool isLoadMoregames;
    /// <summary>
    /// Set by its matching callback; the scene advances only after both this and agreedUse are
    /// true, in whichever order the two callbacks arrive.
    /// </summary>
    private bool agreedPerson ;
    private bool agreedUse ;
     
    // 약관 동의 팝업 호출
    public void callAgreePopup()
    {
        _agreejavaObject =   new AndroidJavaObject("com.velrovo.agreed.Agree");
        _agreejavaObject.Call("callAgree");
    }
     
    void Start()
    {
        callAgreePopup();
    }

    // @AgreedCallback 메서드 이름이름유지 
    void agreedPersonSuccess(string agree)
    {
        agreedPerson = true;
        if(agreedPerson && agreedUse){
            if(isLoadMoregames) StartCoroutine(nextSceneAfterMoregameLoad());
            else nextScene();
        }
    }
    
    // @AgreedCallback 메서드 이름이름유지
    void agreedUseSuccess(string agree)
    {
        agreedUse = true;
        if(agreedPerson && agreedUse){
            if(isLoadMoregames) StartCoroutine(nextSceneAfterMoregameLoad());
            else nextScene();
        }
    }

    /// <summary>
    /// Waits three seconds of scaled time before advancing; started only when isLoadMoregames is
    /// set in the Inspector.
    /// </summary>
    IEnumerator nextSceneAfterMoregameLoad()
    {
        yield return new WaitForSeconds(3.0f);
        nextScene();
    }

    void nextScene()
    {
        TagMgr.LogoUIMgr.AgreedNext();
    }

    void quitApp()
    {
        Application.Quit();
    }
}
