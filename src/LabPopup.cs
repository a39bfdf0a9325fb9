/*
 * Runs four lab actions through one popup: research, unlock, initialization and repair. Each
 * action moves from a dialog to a processing view with a progress bar and then to a result. The
 * public Show and Set methods set type and switch views; setting isProgressing lets Update call
 * the matching Process method once. Process spends currency and changes the fighter's research
 * data through Constant, then calls SaveData. SaveData counts quest progress, sends the user
 * document through App42 custom code when connected, and saves locally. Update polls the response
 * object and, once it stops waiting, calls Complete, which dispatches on type to reset the flags,
 * show the result and refresh the lab.
 */
using UnityEngine;
using AssemblyCSharp;
using SimpleJSON;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.customcode;

public class LabPopup : MonoBehaviour
{
	public UILabel message;
	public UILabel msgProcessing;
	public UILabel data;
	public UILabel ok;
	public UILabel cancel;
	public UILabel confim;
	public UISprite icon;
	public UISlider progress;
	public GameObject dialog;
	public GameObject processing;
	public GameObject buttons;
	public GameObject oneButton;

	/// <summary>
	/// The value picks which Process, SaveData and Complete branch runs for the current flow.
	/// </summary>
	public enum eTYPE
	{
		Research,
		Unlock,
		Initialization,
		Repair
	}

	private eTYPE type;
	/// <summary>
	/// The researchInstitute_Info row used by the Research flow, set in SetResearchValue.
	/// </summary>
	private int index;
	/// <summary>
	/// True while the processing view is up; Update runs the Process step and moves the bar only
	/// then.
	/// </summary>
	private bool isProgressing;
	/// <summary>
	/// Set once the Process step has run for the current flow; the Complete methods clear it so the
	/// next flow can run.
	/// </summary>
	private bool doRequest;

	//Server
	private ServiceAPI sp;
	private StorageService storageService;
	private CustomCodeService customCodeService;
	/// <summary>
	/// The response object of the last upload. Update polls it and sets it to null once the reply
	/// has a final status.
	/// </summary>
	private CustomCodeResponseUpdateDocumentByKeyValue callBackCustomCodeResponseUpdateDocumentByKeyValue;

	void Start ()
	{
		// sp is built here, so Start must have run before SaveData, which calls
		// sp.BuildCustomCodeService.
		sp = new ServiceAPI (Constant.Instance.apiKey, Constant.Instance.secretKey);

		ok.text = TableMgr.Text_UIGetText (82);
		cancel.text = TableMgr.Text_UIGetText (110);
		confim.text = TableMgr.Text_UIGetText (82);
	}

	public void HidePopup ()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows the stat before and after buying row idx, e.g. nowValue 10 with UPValue 2 reads "10 →
	/// 12". It then opens the confirm dialog.
	/// </summary>
	public void SetResearchValue (int idx)
	{
		index = idx;
		type = eTYPE.Research;

		TableMgr.ResearchType researchTypeData =
			TableMgr.researchType [TableMgr.researchInstitute_Info [index].UPType];
		float nowValue = TableMgr.GetAirplaneData (Lab.index, (TableMgr.eRESEARCH_TYPE)researchTypeData.Index);
		float value;

		switch (researchTypeData.Index) {
		case (short)TableMgr.eRESEARCH_TYPE.FIRE_RELOAD:
			// FIRE_RELOAD lowers the stat, and its table step is stored at ten times scale, so UPValue
			// 5 lowers the shown value by 0.5.
			value = nowValue - (TableMgr.researchInstitute_Info [index].UPValue / 10f);
			break;
		default:
			value = nowValue + TableMgr.researchInstitute_Info [index].UPValue;
			break;
		}

		data.text = string.Format ("{0} {1}  →  [AFFF77FF]{2} {3}", researchTypeData.Text, 
		                           nowValue, researchTypeData.Text, value);
		// The icon is the icon of the tab the research type belongs to.
		icon.spriteName = TableMgr.researchTab [researchTypeData.TabType].IconName;

		ShowResearchingDialog (true);
	}

	/// <summary>
	/// Goes straight to the processing view; Update then runs ProcessResearch on the next frame.
	/// </summary>
	public void StartResearch ()
	{
		ShowResearchProcessing ();
	}

	/// <summary>
	/// isReady true shows the stat line with confirm and cancel. False shows the finished message
	/// with the stat line hidden and a single button.
	/// </summary>
	private void ShowResearchingDialog (bool isReady)
	{
		isProgressing = false;

		message.text = TableMgr.Text_UIGetText (isReady ? 135 : 137);
		data.gameObject.SetActive (isReady);
		buttons.SetActive (isReady);
		oneButton.SetActive (!isReady);
		dialog.SetActive (true);

		processing.SetActive (false);
	}

	/// <summary>
	/// Resets the bar and arms Update. doRequest starts false and is cleared by each Complete
	/// method, so the Process step runs once per flow.
	/// </summary>
	private void ShowResearchProcessing ()
	{
		msgProcessing.text = TableMgr.Text_UIGetText (136);
		dialog.SetActive (false);
		processing.SetActive (true);

		progress.value = 0;
		isProgressing = true;
	}

	/// <summary>
	/// The price is read before UpdateUpInfo runs, and items are spent only when UpdateUpInfo
	/// returns true. Saving, and so the reply that leads to Complete, happens only on that path.
	/// </summary>
	private void ProcessResearch ()
	{
		if (CanResearching ()) {
			int priceType1 = TableMgr.researchInstitute_Info [index].PriceType1;
			int priceType2 = TableMgr.researchInstitute_Info [index].PriceType2;
			int upType = TableMgr.researchInstitute_Info [index].UPType;

			int[] researchInstitutePrice =
				TableMgr.GetResearchInstitutePrice (Lab.index, 
				                                    (TableMgr.eRESEARCH_TYPE)upType, 
				                                    index);

			if (Constant.Instance.UpdateUpInfo (Lab.index, priceType1, upType)) {
				UseItem (priceType1, researchInstitutePrice [0]);
				UseItem (priceType2, researchInstitutePrice [1]);

				SaveData ();
			}
		}
	}

	/// <summary>
	/// Research is allowed only when the global research limit is not reached, fewer than 15 of
	/// this type have been bought, and both costs are covered.
	/// </summary>
	private bool CanResearching ()
	{
		bool result = true;

		short upType = TableMgr.researchInstitute_Info [index].UPType;

		result = result && !Constant.Instance.isMaxResearch (Lab.index);
		result = result
			&& TableMgr.GetResearchInstituteCount (Lab.index, 
		                                       (TableMgr.eRESEARCH_TYPE)upType) < 15;
		result = result && HasResources ();

		return result;
	}

	private bool HasResources ()
	{
		int priceType1 = TableMgr.researchInstitute_Info [index].PriceType1;
		int priceType2 = TableMgr.researchInstitute_Info [index].PriceType2;

		int[] researchInstitutePrice =
			TableMgr.GetResearchInstitutePrice (Lab.index, 
			                                    (TableMgr.eRESEARCH_TYPE)TableMgr.researchInstitute_Info [index].UPType, 
			                                    index);

		int userItemCnt1 = Constant.Instance.GetUserItemCnt (priceType1);
		int userItemCnt2 = Constant.Instance.GetUserItemCnt (priceType2);

		// This is the same test as isEnough1 && isEnough2 on the row.
		return userItemCnt1 >= researchInstitutePrice [0] && !(userItemCnt2 < researchInstitutePrice [1]);
	}

	/// <summary>
	/// Fills the bar, clears both flags, shows the finished dialog and refreshes the lab through
	/// TagMgr.lab.
	/// </summary>
	private void CompleteResearch ()
	{
		progress.value = 1;
		isProgressing = false;
		doRequest = false;

		ShowResearchingDialog (false);

		TagMgr.lab.UpdateData ();
	}

	/// <summary>
	/// Unlock has no confirm dialog; it enters processing directly, with the icon of the tab that
	/// holds FIRE_LOAD.
	/// </summary>
	public void ShowUnlockProcessing ()
	{
		type = eTYPE.Unlock;

		msgProcessing.text = TableMgr.Text_UIGetText (140);
		icon.spriteName = TableMgr.researchTab [TableMgr.researchType [(int)TableMgr.eRESEARCH_TYPE.FIRE_LOAD].TabType].IconName;

		dialog.SetActive (false);
		processing.SetActive (true);

		progress.value = 0;
		isProgressing = true;
	}

	/// <summary>
	/// Charges the fighter's unlock price by the item type of UnlockPriceType: BP-type prices come
	/// out of userM, GOLD out of userGold, and ITEM out of that item's stored count. Any other type
	/// returns without unlocking or saving.
	/// </summary>
	private void ProcessUnlock ()
	{
		int priceValue = TableMgr.fighter [Lab.index].UnlockPriceValue;
		int priceType = TableMgr.fighter [Lab.index].UnlockPriceType;

		int itemType = TableMgr.item_info [priceType].ItemType;

		switch (itemType) {
		case (int)eITEM_TYPE.BP:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM - priceValue, 
			                              Constant.Instance.userGold);
			break;
		case (int)eITEM_TYPE.GOLD:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM, 
			                              Constant.Instance.userGold - priceValue);
			break;
		case (int)eITEM_TYPE.ITEM:
			Constant.Instance.UserSetItem (priceType, Constant.Instance.userItems [priceType] - priceValue);
			break;
		default:
			return;
		}

		Constant.Instance.UpdateUserAirUnlock (Lab.index);

		SaveData ();
	}

	private void CompleteUnlock ()
	{
		progress.value = 1;
		isProgressing = false;
		doRequest = false;

		HidePopup ();

		// Popup 26 is shown with the fighter's FireModel after this popup is hidden.
		TagMgr.MainUIMgr.CreatePopup (26, TableMgr.fighter [Lab.index].FireModel);
		TagMgr.lab.UpdateData ();
	}

	/// <summary>
	/// With isReady true, the icon and text come from InitPriceType of the LabChoicePopup.Index
	/// entry. Type 0 shows the probability through text 145, type 1 shows text 146, and any other
	/// value returns before the dialog opens. With isReady false, data keeps the result text that
	/// ProcessInitialization wrote.
	/// </summary>
	public void ShowInitializationDialog (bool isReady)
	{
		type = eTYPE.Initialization;

		if (isReady) {
			string iconFile;
			string dataText;
			int value = TableMgr.initialization_info [LabChoicePopup.Index].InitPriceType;

			switch (value) {
			case 0:
				int initialCnt = Constant.Instance.GetResearchCnt (Lab.index);
				float initProbability = TableMgr.GetInitializationProbability (LabChoicePopup.Index, initialCnt);

				iconFile = "Icon_initialization_Mmoney";
				dataText = string.Format (TableMgr.Text_UIGetText (145), initProbability);
				break;
			case 1:
				iconFile = "Icon_initialization_Gold";
				dataText = TableMgr.Text_UIGetText (146);
				break;
			default:
				return;
			}

			icon.spriteName = iconFile;
			data.text = dataText;
		}

		isProgressing = false;
		message.text = TableMgr.Text_UIGetText (isReady ? 144 : 148);
		data.gameObject.SetActive (true);
		buttons.SetActive (isReady);
		oneButton.SetActive (!isReady);
		dialog.SetActive (true);

		processing.SetActive (false);
	}

	public void ShowInitializationProcessing ()
	{
		// The choice popup is hidden before the processing view opens.
		TagMgr.lab.HideLabChoicePopup ();

		msgProcessing.text = TableMgr.Text_UIGetText (147);
		dialog.SetActive (false);
		processing.SetActive (true);

		progress.value = 0;
		isProgressing = true;
	}

	/// <summary>
	/// Charges the price for the current research count, taking type 0 from userM and type 1 from
	/// userGold. It then rolls 0 to 100. A roll above the table probability lowers the cap, so the
	/// probability is the chance of keeping it: with probability 30, a roll of 45 lowers the cap,
	/// while a roll of 20 keeps it and resultDownValue stays 0.
	/// </summary>
	private void ProcessInitialization ()
	{
		// The count is read before ResetUpInfo below, so price and probability use the count from
		// before the reset.
		int initialCnt = Constant.Instance.GetResearchCnt (Lab.index);
		int initialValue = TableMgr.GetInitializationPrice (LabChoicePopup.Index, initialCnt);
		int value = TableMgr.initialization_info [LabChoicePopup.Index].InitPriceType;
		int resultMaxResearchCnt = 0;
		int resultDownValue = 0;

		switch (value) {
		case 0:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM - initialValue, 
			                              Constant.Instance.userGold);
			break;
		case 1:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM, 
			                              Constant.Instance.userGold - initialValue);
			break;
		default:
			Debug.LogError ("Error ProcessInitialization() 1");
			return;
		}

		float range = UnityEngine.Random.Range (0f, 100f);
		float init = TableMgr.GetInitializationProbability (LabChoicePopup.Index, initialCnt);

		if (range > init) {
			int[] tableValueInit;
			TableMgr.GetInitializationDownValue (LabChoicePopup.Index, initialCnt, out tableValueInit);

			if (tableValueInit == null) {
				Debug.LogError ("Error ProcessInitialization() 2");

				return;
			}

			// The table gives two bounds, and the second is passed plus one. One element of the
			// array that ShuffleData returns is picked at random as the drop.
			tableValueInit = Shuffle.ShuffleData (tableValueInit [0], tableValueInit [1] + 1);
			resultDownValue = tableValueInit [UnityEngine.Random.Range (0, tableValueInit.Length)];

			resultMaxResearchCnt =
				Constant.Instance.GetMaxResearchCnt (Lab.index) - resultDownValue;

			// The lowered cap is clamped at zero, e.g. cap 1 minus 2 gives 0.
			resultMaxResearchCnt = resultMaxResearchCnt < 0 ? 0 : resultMaxResearchCnt;
			Constant.Instance.SetMaxResearchCnt (Lab.index, (byte)resultMaxResearchCnt);
		}

		data.text = string.Format (TableMgr.Text_UIGetText (149), resultDownValue);
		// Research progress is reset whether or not the cap dropped.
		Constant.Instance.ResetUpInfo (Lab.index);

		SaveData ();
	}

	private void CompleteInitialization ()
	{
		progress.value = 1;
		isProgressing = false;
		doRequest = false;

		ShowInitializationDialog (false);

		TagMgr.lab.UpdateData ();
	}

	/// <summary>
	/// Shows the repair result with a single button; message and data have already been set by
	/// ProcessRepair.
	/// </summary>
	public void ShowRepairDialog ()
	{
		isProgressing = false;

		data.gameObject.SetActive (true);
		buttons.SetActive (false);
		oneButton.SetActive (true);
		dialog.SetActive (true);

		processing.SetActive (false);
	}

	/// <summary>
	/// A RepairPriceType other than 0 or 1 returns before the processing view opens.
	/// </summary>
	public void ShowRepairProcessing ()
	{
		TagMgr.lab.HideLabChoicePopup ();

		type = eTYPE.Repair;

		msgProcessing.text = TableMgr.Text_UIGetText (157);

		string iconFile;

		int value = TableMgr.repair_Info [LabChoicePopup.Index].RepairPriceType;

		switch (value) {
		case 0:
			iconFile = "Icon_Repair_Mmoney";
			break;
		case 1:
			iconFile = "Icon_Repair_Gold";
			break;
		default:
			return;
		}

		icon.spriteName = iconFile;
		dialog.SetActive (false);
		processing.SetActive (true);

		progress.value = 0;
		isProgressing = true;
	}

	/// <summary>
	/// Charges the repair price the same way initialization does. Here a roll at or below the
	/// probability succeeds, so the probability is the chance that the cap rises. The raised cap is
	/// clamped to the fighter's MaxResearch: cap 8 plus 3 with MaxResearch 10 gives 10.
	/// </summary>
	private void ProcessRepair ()
	{
		int initialCnt = Constant.Instance.GetResearchCnt (Lab.index);
		int initialValue = TableMgr.GetRepairPrice (LabChoicePopup.Index, initialCnt);
		int value = TableMgr.repair_Info [LabChoicePopup.Index].RepairPriceType;

		switch (value) {
		case 0:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM - initialValue, 
			                              Constant.Instance.userGold);
			break;
		case 1:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM, 
			                              Constant.Instance.userGold - initialValue);
			break;
		default:
			Debug.LogError ("Error ProcessRepair() 1");
			return;
		}

		int resultMaxResearchCnt = 0;
		int resultUpValue = 0;

		float range = UnityEngine.Random.Range (0f, 100f);
		float init = TableMgr.GetRepairProbability (LabChoicePopup.Index);

		if (range <= init) {
			int[] tableValueInit;
			TableMgr.GetRepairUpValue (LabChoicePopup.Index, out tableValueInit);

			if (tableValueInit == null) {
				Debug.LogError ("Error ProcessInitialization() 2");

				return;
			}

			tableValueInit = Shuffle.ShuffleData (tableValueInit [0], tableValueInit [1] + 1);
			resultUpValue = tableValueInit [UnityEngine.Random.Range (0, tableValueInit.Length)];

			resultMaxResearchCnt =
				Constant.Instance.GetMaxResearchCnt (Lab.index) + resultUpValue;
			resultMaxResearchCnt = resultMaxResearchCnt > TableMgr.fighter [Lab.index].MaxResearch ?
				TableMgr.fighter [Lab.index].MaxResearch : resultMaxResearchCnt;

			message.text = TableMgr.Text_UIGetText (155);
			// The text is built before SetMaxResearchCnt, so its left side shows the old cap.
			data.text =
				string.Format ("Max Resourch {0:n0}  →  [AFFF77FF]Max Resourch {1:n0}", Constant.Instance.GetMaxResearchCnt (Lab.index), resultMaxResearchCnt);

			Constant.Instance.SetMaxResearchCnt (Lab.index, (byte)resultMaxResearchCnt);
		} else {
			message.text = TableMgr.Text_UIGetText (156);
			// On failure both sides show the unchanged cap.
			data.text =
				string.Format ("Max Resourch {0:n0}  →  [AFFF77FF]Max Resourch {1:n0}", Constant.Instance.GetMaxResearchCnt (Lab.index),
				               Constant.Instance.GetMaxResearchCnt (Lab.index));
		}

		SaveData ();
	}

	private void CompleteRepair ()
	{
		progress.value = 1;
		isProgressing = false;
		doRequest = false;

		ShowRepairDialog ();

		TagMgr.lab.UpdateData ();
	}

	/// <summary>
	/// Called from the confirm button. Unlock and Repair do nothing here, because
	/// ShowUnlockProcessing and ShowRepairProcessing open their processing views.
	/// </summary>
	public void StartProcess ()
	{
		switch (type) {
		case eTYPE.Research:
			ShowResearchProcessing ();
			break;
		case eTYPE.Unlock:
			break;
		case eTYPE.Initialization:
			ShowInitializationProcessing ();
			break;
		case eTYPE.Repair:
			break;
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if (isProgressing) {
			// doRequest makes the Process step run once per flow; the bar then creeps up to 0.95
			// and waits for the cloud reply to fill it.
			if (!doRequest) {
				switch (type) {
				case eTYPE.Research:
					ProcessResearch ();
					break;
				case eTYPE.Unlock:
					ProcessUnlock ();
					break;
				case eTYPE.Initialization:
					ProcessInitialization ();
					break;
				case eTYPE.Repair:
					ProcessRepair ();
					break;
				}

				// The flag is set even when the Process step returned early, so it is not retried
				// within the same flow.
				doRequest = true;
			} else if (progress.value < 0.95f) {
				// deltaTime adds about one unit per second, so the bar nears 0.95 within about a
				// second and can pass it by one frame's step.
				progress.value += Time.deltaTime;
			}
		}

		// Success or any other non-waiting status clears the callback, so Complete runs once.
		if (callBackCustomCodeResponseUpdateDocumentByKeyValue != null) {
			if (Constant.STATUS_SUCCESS ==
			    callBackCustomCodeResponseUpdateDocumentByKeyValue.getAppErrorCode ()) {
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
				Complete ();
			} else if (Constant.STATUS_WAITING !=
			           callBackCustomCodeResponseUpdateDocumentByKeyValue.getAppErrorCode ()) {
				callBackCustomCodeResponseUpdateDocumentByKeyValue = null;
				Complete ();
			}
		}
	}

	/// <summary>
	/// A negative idx means there is no such cost and nothing is charged. Types other than BP, GOLD
	/// and ITEM leave the player's holdings unchanged.
	/// </summary>
	private void UseItem (int idx, int itemCnt)
	{
		if (idx < 0) {
			return;
		}

		switch (TableMgr.item_info [idx].ItemType) {
		case (int)eITEM_TYPE.BP:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM - itemCnt, 
			                              Constant.Instance.userGold);
			break;
		case (int)eITEM_TYPE.GOLD:
			Constant.Instance.UpdateUser (Constant.Instance.userBP, 
			                              Constant.Instance.userM, 
			                              Constant.Instance.userGold - itemCnt);
			break;
		case (int)eITEM_TYPE.ITEM:
			Constant.Instance.UserSetItem (idx, Constant.Instance.userItems [idx] - itemCnt);
			break;
		}
	}

	/// <summary>
	/// Records quest progress for the current type, uploads the user document when online, then
	/// saves locally. The daily research quest advances only when today's quest matches the group
	/// of the action: bomb types for the bomb quest, rocket types for the rocket quest, fire types
	/// including reload for the machine gun quest, and bullet types for the defence module quest.
	/// </summary>
	private void SaveData ()
	{
		switch (type) {
		case eTYPE.Research:
			Constant.Instance.UpdateQuestNow ((int)eQUEST_COLLECTION_TYPE.STORYTELLING, 1);

			TableMgr.ResearchType researchTypeData =
				TableMgr.researchType [TableMgr.researchInstitute_Info [index].UPType];

			switch ((TableMgr.eRESEARCH_TYPE)researchTypeData.Index) {
			case TableMgr.eRESEARCH_TYPE.BOMB_LOAD:
			case TableMgr.eRESEARCH_TYPE.BOMB_POWER:
			case TableMgr.eRESEARCH_TYPE.BOMB_RADIUS:
				if (TableMgr.dailyQuest_InfoList [(int)eDAILY_QUEST_TYPE.RESEARCH] [Constant.Instance.dailyQuestNum [(int)eDAILY_QUEST_TYPE.RESEARCH]].QuestType ==
				    (int)eQUEST_DAILY.RESEARCH_BOMB) {
					Constant.Instance.UpdateDailyQuestNow ((int)eDAILY_QUEST_TYPE.RESEARCH, 1);
				}
				break;
			case TableMgr.eRESEARCH_TYPE.ROCKET_LOAD:
			case TableMgr.eRESEARCH_TYPE.ROCKET_POWER:
			case TableMgr.eRESEARCH_TYPE.ROCKET_RADIUS:
				if (TableMgr.dailyQuest_InfoList [(int)eDAILY_QUEST_TYPE.RESEARCH] [Constant.Instance.dailyQuestNum [(int)eDAILY_QUEST_TYPE.RESEARCH]].QuestType ==
				    (int)eQUEST_DAILY.RESEARCH_ROCKET) {
					Constant.Instance.UpdateDailyQuestNow ((int)eDAILY_QUEST_TYPE.RESEARCH, 1);
				}
				break;
			case TableMgr.eRESEARCH_TYPE.FIRE_LOAD:
			case TableMgr.eRESEARCH_TYPE.FIRE_POWER:
			case TableMgr.eRESEARCH_TYPE.FIRE_RATE:
			case TableMgr.eRESEARCH_TYPE.FIRE_RELOAD:
				if (TableMgr.dailyQuest_InfoList [(int)eDAILY_QUEST_TYPE.RESEARCH] [Constant.Instance.dailyQuestNum [(int)eDAILY_QUEST_TYPE.RESEARCH]].QuestType ==
				    (int)eQUEST_DAILY.RESEARCH_MACHINE_GUN) {
					Constant.Instance.UpdateDailyQuestNow ((int)eDAILY_QUEST_TYPE.RESEARCH, 1);
				}
				break;
			case TableMgr.eRESEARCH_TYPE.BULLET_LOAD:
			case TableMgr.eRESEARCH_TYPE.BULLET_POWER:
				if (TableMgr.dailyQuest_InfoList [(int)eDAILY_QUEST_TYPE.RESEARCH] [Constant.Instance.dailyQuestNum [(int)eDAILY_QUEST_TYPE.RESEARCH]].QuestType ==
				    (int)eQUEST_DAILY.RESEARCH_DEFENCE_MODULE) {
					Constant.Instance.UpdateDailyQuestNow ((int)eDAILY_QUEST_TYPE.RESEARCH, 1);
				}
				break;
			}
			break;
		case eTYPE.Unlock:
			break;
		case eTYPE.Initialization:
			Constant.Instance.UpdateQuestNow ((int)eQUEST_COLLECTION_TYPE.RESOURCESABILITY, 1);

			if (TableMgr.dailyQuest_InfoList [(int)eDAILY_QUEST_TYPE.RESEARCH] [Constant.Instance.dailyQuestNum [(int)eDAILY_QUEST_TYPE.RESEARCH]].QuestType ==
			    (int)eQUEST_DAILY.RESEARCH) {
				Constant.Instance.UpdateDailyQuestNow ((int)eDAILY_QUEST_TYPE.RESEARCH, 1);
			}
			break;
		case eTYPE.Repair:
			if (TableMgr.dailyQuest_InfoList [(int)eDAILY_QUEST_TYPE.RESEARCH] [Constant.Instance.dailyQuestNum [(int)eDAILY_QUEST_TYPE.RESEARCH]].QuestType ==
			    (int)eQUEST_DAILY.RESEARCH_UPGRADE) {
				Constant.Instance.UpdateDailyQuestNow ((int)eDAILY_QUEST_TYPE.RESEARCH, 1);
			}
			break;
		}
		// CheckConnect refreshes isConnect. When offline no upload is made, so the response object
		// stays null and Update never calls Complete for this flow.
		Constant.Instance.CheckConnect ();
		if (Constant.Instance.isConnect) {
			string methodName = "UpdateDocumentByKeyValue";
			JSONClass parameters = new JSONClass ();
			parameters.Add ("ver", Constant.Instance.APP_VERSION);
			parameters.Add ("dbName", Constant.Instance.dbName);
			parameters.Add ("collection", Constant.Instance.USER_COLLECTION);
			parameters.Add ("user", Constant.Instance.GetUserStr ());

			if (Debug.isDebugBuild) {
				Debug.Log (parameters.ToString ());
			}

			customCodeService = sp.BuildCustomCodeService ();
			// The response object is stored as the call is made, so Update starts polling it from
			// the next frame.
			customCodeService.RunJavaCode (methodName, parameters, callBackCustomCodeResponseUpdateDocumentByKeyValue = new CustomCodeResponseUpdateDocumentByKeyValue ());
		}

		// The local save runs whether or not the upload was sent.
		TableMgr.SaveForEncrypt (true);
	}

	/// <summary>
	/// Called from Update once the reply has a final status; it runs the Complete method for the
	/// current type.
	/// </summary>
	private void Complete ()
	{
		switch (type) {
		case eTYPE.Research:
			CompleteResearch ();
			break;
		case eTYPE.Unlock:
			CompleteUnlock ();
			break;
		case eTYPE.Initialization:
			CompleteInitialization ();
			break;
		case eTYPE.Repair:
			CompleteRepair ();
			break;
		}
	}
}
