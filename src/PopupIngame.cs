/*
 * Shows an in-game message dialog. SetPopup with an index of 0 or more takes its buttons and text
 * from TableMgr.text_message, while -1 shows fixed UI texts and keeps the prefab's buttons. OK and
 * Escape run SetMsg for the action bound to idx; select OK first hides the advertise object, shows
 * itmeBtn and calls UnityAdShow; select NO and X only close. WaitPopup.state is never touched
 * here.
 */
using UnityEngine;

/// <summary>
/// In-game message dialog. Every close sets Time.timeScale back to 1.
/// </summary>
public class PopupIngame : MonoBehaviour
{
	public int idx;
	
	public GameObject button_ok;
	public GameObject button_ok_cancel;
	public GameObject button_x;
	
	public UILabel name;
	public UILabel text;

	public UILabel itemDes;
	
	public UILabel button_okLable;
	public UILabel button_ok_cancelLable;

	public GameObject[] icons;
	
	public enum IDX
	{
		IDX_000, 
		IDX_001, 
		IDX_002, 
		IDX_003, 
		IDX_004, 
		IDX_005, 
		IDX_006, 
		IDX_007, 
		IDX_008, 
		IDX_009, 
		IDX_010, 
		IDX_011, 
		IDX_012, 
		IDX_013, 
		IDX_014, 
		IDX_015, 
		IDX_016, 
		IDX_017, 
		IDX_018, 
		IDX_019, 
		IDX_020, 
		IDX_021, 
		IDX_022, 
		IDX_023, 
		IDX_024, 
		IDX_025, 
		IDX_026, 
		IDX_027, 
		IDX_028, 
		IDX_029, 
		IDX_030, 
		IDX_031, 
		IDX_032, 
		IDX_033, 
		IDX_034, 
		IDX_035, 
		IDX_036, 
		IDX_037, 
		IDX_038, 
		IDX_039, 
		IDX_040, 
		IDX_041, 
		IDX_042, 
		IDX_043, 
		IDX_044, 
		IDX_045, 
		IDX_046, 
		IDX_047, 
		IDX_048, 
		IDX_049, 
		IDX_050, 
		IDX_051, 
		IDX_052, 
		IDX_053, 
		IDX_054, 
		IDX_055, 
		IDX_056, 
		IDX_057, 
		IDX_058, 
		IDX_059,
		IDX_060,
		IDX_061,
		IDX_062,
		IDX_063,
		IDX_064,
		IDX_065,
		IDX_066,
		IDX_067,
		IDX_068,
		IDX_069,
		IDX_070,
		IDX_071,
		IDX_072,
		IDX_073,
		IDX_074,
		IDX_075,
		IDX_076,
		IDX_077,
		IDX_078,
		IDX_079,
		IDX_080,
		IDX_081,
		IDX_082,
		IDX_083,
		IDX_084,
		IDX_085,
		IDX_086,
		IDX_087,
		IDX_088,
		IDX_089,
		IDX_090,
		IDX_091,
		IDX_092,
		IDX_093,
		IDX_094,
		IDX_095,
		IDX_096,
		IDX_097,
		IDX_098,
		IDX_099
	}


	public void SetPopup(int idx)
	{
		this.idx = idx;
		
		// text_message is not loaded here when null, so it must already be loaded before a
		// non-negative idx is shown.
		if(this.idx > -1)
		{
			name.enabled = false;
			text.enabled = true;
			
			if(TableMgr.text_message[idx].RType==0)
			{
				button_ok.SetActive(false);
				button_ok_cancel.SetActive(false);
				button_x.SetActive(false);
			}
			else if(TableMgr.text_message[idx].RType==1)
			{
				button_ok.SetActive(true);
				button_ok_cancel.SetActive(false);
				button_x.SetActive(false);
			}
			else if(TableMgr.text_message[idx].RType==2)
			{
				button_ok.SetActive(false);
				button_ok_cancel.SetActive(true);
				button_x.SetActive(false);
			}
			SetText();
		}
		else
		{
			// The -1 dialog takes UI texts 113, 114 and 115 for the message and the two button
			// captions.
			text.enabled = true;
			text.text = TableMgr.Text_UIGetText(113);
			button_okLable.text = TableMgr.Text_UIGetText(114);
			button_ok_cancelLable.text = TableMgr.Text_UIGetText(115);
		}
	}

	void SetText()
	{
		switch((IDX)idx)
		{
		case IDX.IDX_016:
		{
			// Fills the message with the name of the consumable in the shop_battleZone row picked
			// by Pause.idx, so Pause.idx must be set first.
			text.text = string.Format(TableMgr.Text_MessageGetText(idx), TableMgr.Item_Consumable_Name(TableMgr.shop_battleZone[Pause.idx].ItemIndex));
			break;
		}
		default:
		{
			text.text = TableMgr.Text_MessageGetText(idx);
			break;
		}
		}
	}

	
	void SetMsg()
	{
		switch((IDX)idx)
		{
		// Index -1 adds an item through Pause_ItemAdd(false) only in debug builds; IDX_032 quits
		// the app, and other indices do nothing.
		case (IDX)(-1): // 디버그용
		{
			if(Debug.isDebugBuild)
			{
				TagMgr.GameUIMgr.Pause_ItemAdd(false);
			}
			break;
		}
		case IDX.IDX_016:
		{
			break;
		}
		case IDX.IDX_032: // 앱 종료
		{
			Application.Quit();
			break;
		}
		default:
		{
			break;
		}
		}
	}
	
	void LateUpdate()
	{
		// Escape closes the popup as OK does, Time.timeScale back to 1.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			SetMsg();
			DestroyObject(gameObject);
			Time.timeScale = 1f;
		}
	}
	
	public void PopupOK()
	{
		SetMsg();
		DestroyObject(gameObject);
		
		Time.timeScale = 1f;
	}
	
	public void PopupSelectOK()
	{
		// These ad-related changes happen before SetMsg and the close, and only on this path.
		TagMgr.GameUIMgr.advertise.SetActive(false);
		TagMgr.GameUIMgr.itmeBtn.SetActive(true);
		TagMgr.GameUIMgr.UnityAdShow();

		SetMsg();
		DestroyObject(gameObject);
		
		Time.timeScale = 1f;
	}
	
	public void PopupSelectNO()
	{
		// SetMsg is skipped, so no index-bound action runs when closing this way.
		DestroyObject(gameObject);

		Time.timeScale = 1f;
	}
	
	public void PopupX()
	{
		DestroyObject(gameObject);

		Time.timeScale = 1f;
	}
}
