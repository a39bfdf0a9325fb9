using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;
using AssemblyCSharp;

/// <summary>
/// Profile panel: shows the nickname and lets the player change it through the nickname input box.
/// The new nick goes to the user document on the server, where the login reads it back.
/// </summary>
public class Profile : MonoBehaviour
{
	public GameObject InputNickName;
	public UIInput input;
	public UILabel nickName;

	private ServiceAPI sp;
	private CustomCodeService customCodeService;
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;

	void Awake()
	{
		TagMgr.Profile = this;
	}

	void LateUpdate()
	{
		nickName.text = Constant.Instance.userNick;
	}

	public void Click_NickName()
	{
		input.value = Constant.Instance.userNick;
		InputNickName.SetActive(true);
	}

	public void Click_NickNameOK()
	{
		Constant.Instance.UpdateUserNick(input.value);
		InputNickName.SetActive(false);

		Constant.Instance.CheckConnect();
		if (Constant.Instance.isConnect)
		{
			string customCode = "UpdateDocumentByKeyValue";
			JSONClass parameters = new JSONClass();
			parameters.Add("ver", Constant.Instance.APP_VERSION);
			parameters.Add("dbName", Constant.Instance.dbName);
			parameters.Add("collection", Constant.Instance.USER_COLLECTION);
			parameters.Add("user", Constant.Instance.GetUserStr());

			if (Debug.isDebugBuild)
				Debug.Log(parameters.ToString());

			if (sp == null)
				sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
			customCodeService = sp.BuildCustomCodeService();
			customCodeService.RunJavaCode(customCode, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue());
		}
	}

	public void Click_NickNameCancel()
	{
		InputNickName.SetActive(false);
	}
}
