using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;
using AssemblyCSharp;

/// <summary>
/// Camp choice panel. While no camp is chosen (group 0) it shows the two camp buttons; afterwards it
/// only shows the chosen camp. Group 1 and 2 are the two camps.
/// </summary>
public class CampChoice : MonoBehaviour
{
	public GameObject choice;
	public GameObject[] camp;

	private ServiceAPI sp;
	private CustomCodeService customCodeService;
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;

	void Awake()
	{
		TagMgr.CampChoice = this;
	}

	public void SetCmapChoice(bool isChoice)
	{
		choice.SetActive(isChoice);
		for (int i = 0; i < camp.Length; i++)
			camp[i].SetActive(!isChoice && Constant.Instance.userGroup == i + 1);
	}

	public void Click_Camp1()
	{
		Choice(1);
	}

	public void Click_Camp2()
	{
		Choice(2);
	}

	void Choice(int group)
	{
		Constant.Instance.userGroup = group;
		TableMgr.SaveForEncrypt(true);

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

		TagMgr.MainUIMgr.CampChoice_SetActive(false);
	}
}
