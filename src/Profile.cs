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
		UpdateUserDocument();
	}

	// The nick and the camp live in the user document on the server, where the login reads them back.
	public static void UpdateUserDocument()
	{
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

			ServiceAPI sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);
			sp.BuildCustomCodeService().RunJavaCode(customCode, parameters, new CustomCodeResponseUpdateDocumentByKeyValue());
		}
	}

	public void Click_NickNameCancel()
	{
		InputNickName.SetActive(false);
	}
}
