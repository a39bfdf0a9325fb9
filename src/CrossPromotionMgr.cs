/*
 * Fetches cross-promotion images and shows them before the menu scene loads. CheckPromotion posts
 * a form through the Get coroutine, whose reply reaches CheckPromotionReceive by SendMessage; that
 * fills the ID and URL lists, and GetTexture queues one ImageData per entry. The Image coroutine,
 * started in Awake and restarting itself every frame, downloads the head of the queue from the
 * disk cache or the web into _TextureList. ShowPromotion then shows those textures one at a time
 * through MoveScene, and the loading scene opens after the last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine.SceneManagement;

public class CrossPromotionMgr : MonoBehaviour
{
  public static CrossPromotionMgr Instance { get { return _Instance; } }

  private static CrossPromotionMgr _Instance;

  private class SendData
  {
    public WWWForm _Form;
    public string _OnFinished;
    public WWW _WWW;

    public SendData(WWWForm _Form, string _OnFinished)
    {
      this._Form = _Form;
      this._OnFinished = _OnFinished;
    }
  }

  private class ImageData
  {
    public string _ID;
    public string _Url;
    public WWW _WWW;

    public ImageData(string _ID, string _Url)
    {
      this._ID = _ID;
      this._Url = _Url;
    }
  }

  private List<ImageData> _ImageList = new List<ImageData>();
  private List<Texture> _TextureList = new List<Texture>();

  public GameObject _CrossPromotion;
  public UITexture _CrossPromotionTexture;

  private int _PromotionNum = 0;

  /// <summary>
  /// The endpoint comes from the CROSS_PROMOTION_URL environment variable, with a local default
  /// when it is unset.
  /// </summary>
  private string _Url = System.Environment.GetEnvironmentVariable("CROSS_PROMOTION_URL") ?? "http://127.0.0.1:8198/MobiExtNotify/ExtNotify.aspx";

  /// <summary>
  /// Seconds allowed for a form request or an image download before the timeout coroutines abort
  /// it.
  /// </summary>
  private float _TimeOut = 10f;

  public List<string> _ImageID = new List<string>();
  public List<string> _ImageURL = new List<string>();

  void Awake()
  {
    _Instance = GetComponent<CrossPromotionMgr>();

    StartCoroutine("Image");
  }

  IEnumerator Get(SendData _Data)
  {
    WWW _WWW = new WWW(_Url, _Data._Form);
    _Data._WWW = _WWW;

    // Watchdog stopped below once the request completes; otherwise, after _TimeOut seconds, it
    // stops Get and disposes the request, so no callback message is sent.
    StartCoroutine("GetTimeOut", _Data);

    while (!_WWW.isDone)
    {
      yield return null;
    }

    StopCoroutine("GetTimeOut");

    if (_WWW.error == null)
    {
      if (_Data._OnFinished != null)
        gameObject.SendMessage(_Data._OnFinished, _WWW.text);
    }

    _WWW.Dispose();
  }

  IEnumerator GetTimeOut(SendData _Data)
  {
    yield return new WaitForSeconds(_TimeOut);

    StopCoroutine("Get");
    _Data._WWW.Dispose();
  }

  // 프로모션 유무 체크
  public void CheckPromotion()
  {
    WWWForm _form = new WWWForm();

    _form.AddField("OS", "aos");
    _form.AddField("id", "com.velrovo.feelent");

    _form.AddField("country", "kr");
    _form.AddField("screen", "row");

    SendData _Data = new SendData(_form, "CheckPromotionReceive");

    StartCoroutine("Get", _Data);
  }

  // 프로모션 있을 경우 데이터 가지고 옴
  private void CheckPromotionReceive(string _Receive)
  {
    JSONNode _JObject = JSON.Parse(_Receive);

    // Entries are read only when notilistcnt is non-zero, but the loop follows the actual size of
    // notilist.
    int _ListCnt = int.Parse(_JObject["notilistcnt"]);

    if (_ListCnt != 0)
    {
      for (int i = 0; i < _JObject["notilist"].Count; ++i)
      {
        _ImageID.Add(_JObject["notilist"][i]["Id"]);
        _ImageURL.Add(_JObject["notilist"][i]["url"]);
      }
    }
    
    GetTexture();
  }

  // 이미지 가져오는데 쌓음
  private void AddImageList(ImageData _Data)
  {
    for (int i = 0; i < _ImageList.Count; ++i)
    {
      if (_Data == _ImageList[i])
        RemoveImageList(_ImageList[i]);
    }

    _ImageList.Add(_Data);
  }

  // 이미지 가져오기를 완료했을 때 삭제
  private void RemoveImageList(ImageData _Data)
  {
    _ImageList.Remove(_Data);
  }

  // 이미지 가져오기
  // 이미지 캐시가 있을 경우 캐시에서 가져오고 없을 경우 인터넷에서 가져옴
  IEnumerator Image()
  {
    if (_ImageList.Count > 0)
    {
      bool _Cache = false;

      ImageData _Data = _ImageList[0];

      WWW _WWW;

      // Cached files are named by image ID, the same name ImageCaching writes, so an image
      // downloaded once is loaded from disk afterwards.
      if (File.Exists(Application.temporaryCachePath + "/" + _Data._ID))
      {
        _Cache = true;
        _WWW = new WWW("file:///" + Application.temporaryCachePath + "/" + _Data._ID);
      }
      else
      {
        _WWW = new WWW(_Data._Url);
      }

      _Data._WWW = _WWW;
      StartCoroutine("ImageTimeOut", _Data);

      while (!_WWW.isDone)
      {
        yield return null;
      }

      StopCoroutine("ImageTimeOut");

      // The entry leaves the queue whether or not the download succeeded, so a failed image is not
      // retried.
      RemoveImageList(_Data);

      if (_WWW.error == null)
      {
        if(!_Cache)
          ImageCaching(_Data._ID, _WWW.texture);

        _TextureList.Add(_WWW.texture);
      }

      _WWW.Dispose();
    }

    yield return null;

    // Restarting by name instead of looping lets ImageTimeOut stop this coroutine by that name and
    // start a fresh one.
    StartCoroutine("Image");
  }

  // 이미지 가져오기 타임아웃
  IEnumerator ImageTimeOut(ImageData _Data)
  {
    yield return new WaitForSeconds(_TimeOut);

    StopCoroutine("Image");
    _Data._WWW.Dispose();

    // 리스트에 이미지가 쌓이는데 타임아웃일 경우 빼버림
    RemoveImageList(_Data);
    StartCoroutine("Image");
  }

  // 가져온 이미지 캐싱하기
  private void ImageCaching(string _ID, Texture2D _Texture)
  {
    // Pixels are copied into an RGB24 texture before PNG encoding, so the cached file has no
    // alpha.
    Texture2D _Tex = new Texture2D(_Texture.width, _Texture.height, TextureFormat.RGB24, false);
    _Tex.SetPixels(0, 0, _Texture.width, _Texture.height, _Texture.GetPixels());
    _Tex.Apply();

    byte[] _Bytes = _Tex.EncodeToPNG();
    Destroy(_Tex);

    string _Path = Application.temporaryCachePath + "/";

    if (!Directory.Exists(_Path))
      Directory.CreateDirectory(_Path);

    File.WriteAllBytes(_Path + _ID, _Bytes);
  }

  // 이미지 가져오기 시작
  public void GetTexture()
  {
    for (int i = 0; i < _ImageID.Count; ++i)
    {
      ImageData _Data = new ImageData(_ImageID[i], _ImageURL[i]);
      AddImageList(_Data);
    }
  }

  // 타이틀 화면에서 버튼 누르면 보여줌
  // 이미지 없는 경우 바로 넘어감
  // 이미지가 존재하는 경우 이미지가 있는만큼 보여준 뒤 넘어감
  public void ShowPromotion()
  {
    if (_TextureList.Count > 0)
    {
      _CrossPromotion.SetActive(true);
      _CrossPromotionTexture.mainTexture = _TextureList[_PromotionNum];
    }
    else
    {
      MoveScene();
    }
  }

  // 메뉴 씬으로 넘아가는 함수
  private void MoveScene()
  {
    // Example with three textures: ShowPromotion shows index 0, calls here move to 1 and then 2,
    // and the third call hides the popup and loads the menu through the loading scene.
    if (_PromotionNum < _TextureList.Count - 1)
    {
      ++_PromotionNum;
      _CrossPromotionTexture.mainTexture = _TextureList[_PromotionNum];
    }
    else
    {
      _CrossPromotion.SetActive(false);
      LoadingMgr.sceneName = LoadingMgr.SCENE_MENU;
      SceneManager.LoadScene("LoadingUIScene");
    }
  }
}
