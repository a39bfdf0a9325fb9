/*
 * Settings panel for controller mode. TableMgr.virtualPAD selects one of three modes, and
 * Click_Left and Click_Right cycle it with wraparound and redraw. Click_Submit saves the mode to
 * prefs and hands control back to the main options screen or the in-game pause flow, depending on
 * the loaded scene.
 */
using UnityEngine;

public class VirtualPADSetting : MonoBehaviour
{
	static private VirtualPADSetting _Instance;

	public GameObject _Visible;
	public UILabel[] _Label;
	public GameObject[] _Type;





	static public VirtualPADSetting Instance
	{
		get
		{
			return _Instance;
		}
	}
	private void Awake()
	{
		_Instance= GetComponent<VirtualPADSetting>();
	}
	public void Visible(bool _OnOff)
	{
		if(_OnOff)
		{
			SetScreen();
		}
		_Visible.SetActive(_OnOff);
	}
	private void SetScreen()
	{
		// In the game scenes, the NPC HP display is hidden while this panel opens.
		switch(Application.loadedLevelName)
		{
		case "MainUIScene":
			break;
		case "GameScene":
		case "GameScene_A_Tutorial":
		case "GameScene_C_Tutorial":
			TagMgr.GameUIMgr.npcHP.SetActive(false);
			break;
		}
		// Only the current mode's panel stays active; _Type needs an entry for each mode from 0 to
		// 2.
		for(int i= 0; i < _Type.Length; i++)
		{
			_Type[i].SetActive(false);
		}
		_Type[TableMgr.virtualPAD].SetActive(true);
		
		// Mode title ids are 167, 168 and 169 for modes 0, 1 and 2.
		_Label[0].text= TableMgr.Text_UIGetText(167+TableMgr.virtualPAD);
		
		switch(TableMgr.virtualPAD)
		{
		case 0:
			_Label[1].text= TableMgr.Text_UIGetText(175);
			_Label[2].text= TableMgr.Text_UIGetText(174);
			_Label[3].text= TableMgr.Text_UIGetText(170);
			_Label[4].text= TableMgr.Text_UIGetText(171);
			_Label[5].text= TableMgr.Text_UIGetText(172);
			break;
		case 1:
			_Label[1].text= TableMgr.Text_UIGetText(179);
			_Label[2].text= TableMgr.Text_UIGetText(182);
			_Label[3].text= TableMgr.Text_UIGetText(176);
			_Label[4].text= TableMgr.Text_UIGetText(177);
			_Label[5].text= TableMgr.Text_UIGetText(178);
			break;
		case 2:
			_Label[1].text= TableMgr.Text_UIGetText(181);
			_Label[2].text= TableMgr.Text_UIGetText(182);
			_Label[3].text= TableMgr.Text_UIGetText(180);
			_Label[4].text= TableMgr.Text_UIGetText(177);
			_Label[5].text= TableMgr.Text_UIGetText(178);
			break;
		}
		_Label[6].text= TableMgr.Text_UIGetText(82);
	}
	public void Click_Submit()
	{
		switch(Application.loadedLevelName)
		{
		case "MainUIScene":
			TableMgr.SaveForPrefs();
			TagMgr.MainUIMgr.Main_GoOption();
			Visible(false);
			break;
		case "GameScene":
		case "GameScene_A_Tutorial":
		case "GameScene_C_Tutorial":
			TableMgr.SaveForPrefs();
			TagMgr.GameUIMgr.SettingButton();
			// Modes 0 and 1 go through Pause_GyroReSetting; mode 2 goes straight to InGame_Pause.
			switch(TableMgr.virtualPAD)
			{
			case 0://keypad, stick, tilt
			case 1:
				TagMgr.GameUIMgr.Pause_GyroReSetting();
				break;
			case 2:
				TagMgr.GameUIMgr.InGame_Pause();
				break;
			}
			Visible(false);
			break;
		}
	}
	public void Click_Right()
	{
		// Cycles 0, 1, 2, then back to 0; Click_Left runs the other way, from 0 to 2.
		TableMgr.virtualPAD++;
		if(TableMgr.virtualPAD > 2)
		{
			TableMgr.virtualPAD= 0;
		}
		SetScreen();
	}
	public void Click_Left()
	{
		TableMgr.virtualPAD--;
		if(TableMgr.virtualPAD < 0)
		{
			TableMgr.virtualPAD= 2;
		}
		SetScreen();
	}
}
