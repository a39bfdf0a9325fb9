/*
 * Shows a main-UI message dialog whose text and buttons come from the row of TableMgr.text_message
 * picked by idx. Every way of closing it (OK, select OK or NO, X, Escape) runs SetMsg to carry out
 * the action bound to idx, destroys the popup and sets WaitPopup.state to None. isYesNo tells
 * SetMsg whether the answer was positive, and only the two OK handlers set it.
 */
using UnityEngine;

public class Popup : MonoBehaviour
{
	public int idx;
	
	public GameObject button_ok;
	public GameObject button_ok_cancel;
	public GameObject button_x;
	public GameObject button_moregame;

	public UISprite moregameSprite;
	
	public UILabel name;
	public UILabel text;
	
	public bool isYesNo = false;
	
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


	/// <summary>
	/// idx must be a valid row of text_message, which is loaded first if still null. RType 0 hides
	/// all three buttons, 1 shows OK only, 2 shows OK and cancel; any other value leaves them as
	/// the prefab set them.
	/// </summary>
	public void SetPopup(int idx, params object[] args)
	{
		this.idx = idx;
		
		name.enabled = false;
		text.enabled = true;

		if(TableMgr.text_message==null)
		{
			TableMgr.LoadTextMessage(true);
		}
		
		if(Debug.isDebugBuild)
		{Debug.Log(idx);
		Debug.Log(TableMgr.text_message[idx]);}
		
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
		
		// With no extra arguments args is an empty array, not null, so the string.Format branch
		// runs and placeholders need matching arguments; e.g. "{0} left" with args {3} becomes "3
		// left".
		SetText(args);
	}

	void SetText(params object[] args)
	{
		if(args==null)
			text.text = TableMgr.Text_MessageGetText(idx);
		else
			text.text = string.Format(TableMgr.Text_MessageGetText(idx), args);
	}
	
	public void SetText(string s)
	{
		text.text = s;
	}

	public void SetTextAddParam(string param)
	{
		// Fills placeholder {0} of the text already shown, e.g. "Stage {0}" with "4" becomes
		// "Stage 4".
		text.text = string.Format(text.text, param);
	}
	
	void SetMsg()
	{
		// On a positive answer IDX_017 and IDX_019 quit the app and 018, 021, 024 and 025 run
		// their call; a negative answer to 017 or 019 only hides the banner when one exists.
		// IDX_022 quits whatever the answer, and other indices do nothing.
		switch((IDX)idx)
		{
		case IDX.IDX_016:
		{
			break;
		}
		case IDX.IDX_017:// 종료 or 추천
		case IDX.IDX_019:// 종료 or 추천
		{
			if(isYesNo)
			{
				Application.Quit();
			}
			else
			{
				if(MainUIMgr.bannerView!=null)
								MainUIMgr.bannerView.Hide();
				
			}
			break;
		}
		case IDX.IDX_018:
		{
			if(isYesNo)
			{
				TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
			}
			else
			{
			}
			break;
		}
		case IDX.IDX_021:
		{
			if(isYesNo)
			{
				TagMgr.pushAndroid.CallAndroidAPICallPlayGoogleURL();
			}
			else
			{
			}
			break;
		}
		case IDX.IDX_022: // 앱 종료
		{
			Application.Quit();
			break;
		}
		case IDX.IDX_024: // 미션 공유
		{
			if(isYesNo)
			{
				TagMgr.MainUIMgr.Share();
			}
			else
			{}
			break;
		}
		case IDX.IDX_025: // 언락 박스
		{
			if(isYesNo)
			{
				TagMgr.lab.Unlock();
			}
			else
			{}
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
		// The more-game button is forced on every frame while this popup shows IDX_019.
		if(idx==(int)IDX.IDX_019) // 광고팝업일때
		{
			if(button_moregame.activeSelf==false)
			{
				button_moregame.SetActive(true);
			}
		}

		// Escape closes the popup as a negative answer, but is ignored while WaitPopup.state is
		// DateOut.
		if(Input.GetKeyUp(KeyCode.Escape)&&WaitPopup.state!=WaitPopup.STATE.DateOut)
		{
			SetMsg();
			DestroyObject(gameObject);
			WaitPopup.state = WaitPopup.STATE.None;
		}
	}
	
	public void PopupOK()
	{
		isYesNo = true;
		SetMsg();
		DestroyObject(gameObject);

		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void PopupSelectOK()
	{
		isYesNo = true;
		SetMsg();
		DestroyObject(gameObject);

		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void PopupSelectNO()
	{
		SetMsg();
		DestroyObject(gameObject);

		WaitPopup.state = WaitPopup.STATE.None;
	}
	
	public void PopupX()
	{
		SetMsg();
		DestroyObject(gameObject);

		WaitPopup.state = WaitPopup.STATE.None;
	}

	public void MoreGame()
	{
		// Unlike the other buttons, this does not close the popup.
		TagMgr.MainUIMgr.Main_GoCallHome();
	}
}
