/*
 * Backs an options panel whose buttons change settings held in static fields of TableMgr, while
 * LateUpdate redraws every label and button highlight from those fields each frame, so a handler
 * only has to change the value and the panel catches up on the next frame. Toggles take effect at
 * once, and Back writes the settings out through TableMgr.SaveForPrefs. SingInOut signs in or out
 * of the social platform and mirrors the outcome in the PlayerPrefs key authenticated, and
 * VirtualPAD hands control to the VirtualPADSetting panel.
 */
using UnityEngine;
using AssemblyCSharp;
using GooglePlayGames;

public class Option : MonoBehaviour {
	public UILabel OPTIONLab;
	public UILabel LanguageNameLab;
	public UISprite LanguageSpr;
	public UILabel LanguageLab;

	public UILabel VivrationNameLab;
	public UISprite VivrationSpr;
	public UILabel VivrationLab;
	
	public UILabel VirtualPADNameLab;
	public UISprite VirtualPADSpr;
	public UILabel VirtualPADLab;
	
	public UILabel BGMNameLab;
	public UISprite BGMSpr;
	public UILabel BGMLab;
	
	public UILabel SoundEffectNameLab;
	public UISprite SoundEffectSpr;
	public UILabel SoundEffectLab;
	
	public UILabel GraphicsSetUpNameLab;
	public UISprite GraphicsSetUpBestSpr;
	public UILabel GraphicsSetUpBestLab;
	public UISprite GraphicsSetUpNorSpr;
	public UILabel GraphicsSetUpNorLab;
	public UISprite GraphicsSetUpLowSpr;
	public UILabel GraphicsSetUpLowLab;
	public UISprite GraphicsSetUpAutoSpr;
	public UILabel GraphicsSetUpAutoLab;

	public UILabel Version;
	public GameObject Sensitive;
	
	/// <summary>
	/// Highlight set as the UIButton default color of each toggle that is on and of the chosen
	/// graphics level.
	/// </summary>
	public Color foucsColor = new Color32(214, 255, 135, 255);
	/// <summary>
	/// The on and off captions are fixed strings, not text-table entries, so they read the same in
	/// every language.
	/// </summary>
	string on = "On";
	string off = "Off";

	public GameObject signInOut;
	
	
	
	public GameObject signIn;
	public GameObject signOut;
	
	void Awake() {
	}


	public void Back()
	{
		TableMgr.SaveForPrefs();
	}

	public void Language()
	{
		// Language steps one value forward and wraps to Korean past Hindi, the last language, so
		// Hindi becomes Count and then Korean.
		++TableMgr.language;
		if(TableMgr.Language.Hindi < TableMgr.language)
		{
			TableMgr.language = TableMgr.Language.Korean;
		}
	}
	
	public void Vivration()
	{
		// Flips between 0 and 1, and any value other than 0 becomes 0; turning it on vibrates the
		// device once as feedback.
		TableMgr.vibration = TableMgr.vibration==0 ? 1 : 0;
		if(TableMgr.vibration==1)
		{
			TagMgr.SoundMgr.Vibrate();
		}
		else
		{
			
		}
	}

	public void BGM()
	{
		// Same 0/1 flip, and the lobby music starts or stops right away.
		TableMgr.bgm = TableMgr.bgm==0 ? 1 : 0;
		if(TableMgr.bgm==1)
		{
			TagMgr.SoundMgr.PlaySoundBGMLobby();
		}
		else
		{
			TagMgr.SoundMgr.StopSoundBGMLobby();
		}
	}
	
	public void SoundEffect()
	{
		TableMgr.soundEffect = TableMgr.soundEffect==0 ? 1 : 0;
		if(TableMgr.soundEffect==1)
		{
			// NGUI's sound volume follows the flag, so 0 mutes NGUI sounds; on re-enabling, effect
			// 24 plays once so the change is heard.
			NGUITools.soundVolume = 1;
			TagMgr.SoundMgr.PlaySoundEff(24);
		}
		else
		{
			NGUITools.soundVolume = 0;
		}
	}
	
	public void GraphicsSetUpBest()
	{
		// Levels are 0 best, 1 normal, 2 low, 3 auto; LateUpdate gives the chosen button the
		// highlight as its default color and resets the other three.
		TableMgr.graphicsSetUp = 0;
		GraphicsSetUpBestSpr.color = foucsColor;
	}
	
	public void GraphicsSetUpNor()
	{
		TableMgr.graphicsSetUp = 1;
		GraphicsSetUpNorSpr.color = foucsColor;
	}
	
	public void GraphicsSetUpLow()
	{
		TableMgr.graphicsSetUp = 2;
		GraphicsSetUpLowSpr.color = foucsColor;
	}

	public void GraphicsSetUpAuto()
	{
		TableMgr.graphicsSetUp = 3;
		GraphicsSetUpAutoSpr.color = foucsColor;
	}

	public void VirtualPAD()
	{
		// This panel is deactivated, so its LateUpdate stops until something activates it again.
		gameObject.SetActive(false);
		VirtualPADSetting.Instance.Visible(true);
	}

	public void SingInOut() {
		if(Debug.isDebugBuild)
			Debug.Log("SingInOut()");
		// CheckConnect refreshes isConnect before it is read; when offline, popup IDX_023 is shown
		// and the sign-in state is left alone.
		Constant.Instance.CheckConnect();
		if(Constant.Instance.isConnect){
			if(!Social.localUser.authenticated) {
				// Authenticate completes later through the callback; only a success stores
				// authenticated = 1, and a failure leaves the key unchanged.
				Social.localUser.Authenticate((bool success) => {
					// handle success or failure
					if(success){
						PlayerPrefs.SetInt("authenticated", 1);
						PlayerPrefs.Save();
					}else{
				}
			});
		}else{
			// Already signed in
			PlayGamesPlatform.Instance.SignOut();
			// The key is stored as 0 right after SignOut, without waiting for any result.
			PlayerPrefs.SetInt("authenticated", 0);
			PlayerPrefs.Save();
		}
	}else{
		TagMgr.MainUIMgr.CreatePopup((int)Popup.IDX.IDX_023);
		}
	}
	
	public void LateUpdate()
	{
		// Texts are fetched on every frame, so a language change shows on the next frame without
		// reopening the panel.
		OPTIONLab.text = TableMgr.Text_UIGetText(60);
		LanguageNameLab.text = TableMgr.Text_UIGetText(61);
		VivrationNameLab.text = TableMgr.Text_UIGetText(62);
		BGMNameLab.text = TableMgr.Text_UIGetText(63);
		SoundEffectNameLab.text = TableMgr.Text_UIGetText(64);
		GraphicsSetUpNameLab.text = TableMgr.Text_UIGetText(66);
		VirtualPADNameLab.text = TableMgr.Text_UIGetText(173);

		{
			LanguageLab.text = TableMgr.Text_UIGetText(67);
			GraphicsSetUpAutoLab.text = TableMgr.Text_UIGetText(72);
			GraphicsSetUpBestLab.text = TableMgr.Text_UIGetText(68);
			GraphicsSetUpNorLab.text = TableMgr.Text_UIGetText(69);
			GraphicsSetUpLowLab.text = TableMgr.Text_UIGetText(70);
		}
		VivrationLab.text = TableMgr.vibration==0 ? off : on;
		BGMLab.text = TableMgr.bgm==0 ? off : on;
		SoundEffectLab.text = TableMgr.soundEffect==0 ? off : on;
		// The caption id is offset by the pad mode, e.g. virtualPAD 2 reads text 169.
		VirtualPADLab.text = TableMgr.Text_UIGetText(167 + TableMgr.virtualPAD);
		
		if(TableMgr.vibration==1)
		{
			VivrationSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
		}
		else
		{
			VivrationSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();
		}
		
		if(TableMgr.bgm==1)
		{
			BGMSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
		}
		else
		{
			BGMSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();
		}
		
		if(TableMgr.soundEffect==1)
		{
			SoundEffectSpr.gameObject.GetComponent<UIButton>().defaultColor = foucsColor;
		}
		else
		{
			SoundEffectSpr.gameObject.GetComponent<UIButton>().ResetDefaultColor();
		}
		
		// One of the four graphics buttons gets the highlight; a value outside 0 to 3 leaves all
		// four as they were.
		if(TableMgr.graphicsSetUp==0)
		{
			GraphicsSetUpBestSpr.GetComponent<UIButton>().defaultColor = foucsColor;
			GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
		}
		else if(TableMgr.graphicsSetUp==1)
		{
			GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpNorSpr.GetComponent<UIButton>().defaultColor = foucsColor;
			GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
		}
		else if(TableMgr.graphicsSetUp==2)
		{
			GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpLowSpr.GetComponent<UIButton>().defaultColor = foucsColor;
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().ResetDefaultColor();
		}
		else if(TableMgr.graphicsSetUp==3)
		{
			GraphicsSetUpBestSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpNorSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpLowSpr.GetComponent<UIButton>().ResetDefaultColor();
			GraphicsSetUpAutoSpr.GetComponent<UIButton>().defaultColor = foucsColor;
		}
		Version.text = "ver " + Application.version;

		// Which button shows follows Social.localUser.authenticated, not the stored PlayerPrefs
		// key.
		if(!Social.localUser.authenticated) {
			signIn.SetActive(true);
			signOut.SetActive(false);
		}else{
			signIn.SetActive(false);
			signOut.SetActive(true);
		}
	}
}
