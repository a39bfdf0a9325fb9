using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Camp choice panel. While no camp is chosen (group 0) it shows the two camp buttons; afterwards it
/// only shows the chosen camp. Group 1 and 2 are the two camps.
/// </summary>
public class CampChoice : MonoBehaviour
{
	public GameObject choice;
	public GameObject[] camp;

	void Awake()
	{
		TagMgr.CampChoice = this;
	}

	public void SetCampChoice(bool isChoice)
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

		Profile.UpdateUserDocument();

		TagMgr.MainUIMgr.CampChoice_SetActive(false);
	}
}
