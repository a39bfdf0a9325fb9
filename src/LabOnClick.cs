/*
 * Shows one research row and opens the research popup when the row is clicked. SetValue reads the
 * row's researchInstitute_Info entry and fills in the icon and name. It then shows either a MAX
 * state or the two costs, enabling the button only when the player holds enough of both. Research
 * writes the row's index into the static selectedIndex before asking TagMgr.lab to show the popup.
 */
using UnityEngine;
using AssemblyCSharp;

public class LabOnClick : MonoBehaviour
{
	public UISprite iconItem;
	public UISprite iconType1;
	public UISprite iconType2;
	public UILabel labelName;
	public UILabel labelType1;
	public UILabel labelType2;
	public UILabel labelButton;
	public UIButton button;

	/// <summary>
	/// The field is static, so every row shares it, and it holds the index of the row clicked last.
	/// </summary>
	public static int selectedIndex = 0;

	private int index;
	private string[] separators = new string[]{ " / ", "-" };
	private string format = "[FF0000FF]{0:n0}/{1:n0}[-]";

	public void SetValue (int idx)
	{
		index = idx;

		short upType = TableMgr.researchInstitute_Info [index].UPType;
		int priceType1 = TableMgr.researchInstitute_Info [index].PriceType1;
		int priceType2 = TableMgr.researchInstitute_Info [index].PriceType2;
		iconItem.spriteName = TableMgr.researchType [upType].IconName;
		iconType1.spriteName = TableMgr.item_info [priceType1].imageName;

		string[] researchName =
			TableMgr.researchType [TableMgr.researchInstitute_Info [index].UPType].Text.Split (separators, System.StringSplitOptions.None);
		// Text "A / B" or "A-B" shows "B"; text with no separator is shown whole.
		labelName.text = researchName.Length > 1 ? researchName [1] : researchName [0];

		// A row is maxed after 15 purchases of its type or once the stat reaches its limit; reload
		// time (FIRE_RELOAD) counts down, so it is maxed when at or below the limit instead.
		if (TableMgr.GetResearchInstituteCount (Lab.index, (TableMgr.eRESEARCH_TYPE)upType) >= 15 ||
		    ((TableMgr.eRESEARCH_TYPE)upType != TableMgr.eRESEARCH_TYPE.FIRE_RELOAD && TableMgr.GetAirplaneData (Lab.index, (TableMgr.eRESEARCH_TYPE)upType) >= TableMgr.GetMaxData (Lab.index, (TableMgr.eRESEARCH_TYPE)upType)) ||
		    ((TableMgr.eRESEARCH_TYPE)upType == TableMgr.eRESEARCH_TYPE.FIRE_RELOAD && TableMgr.GetAirplaneData (Lab.index, (TableMgr.eRESEARCH_TYPE)upType) <= TableMgr.GetMaxData (Lab.index, (TableMgr.eRESEARCH_TYPE)upType))) {
			labelButton.text = "MAX";
			SetActiveButton (false);
			labelType1.text = "-";

			// A negative PriceType2 marks a row with only one cost, so the second icon and label
			// are hidden.
			if (priceType2 < 0) {
				iconType2.gameObject.SetActive (false);
				labelType2.gameObject.SetActive (false);
			} else {
				iconType2.gameObject.SetActive (true);
				labelType2.gameObject.SetActive (true);
				iconType2.spriteName = TableMgr.item_info [priceType2].imageName;
				labelType2.text = "-";
			}

			SetActiveButton (false);
		} else {
			labelButton.text = TableMgr.Text_UIGetText (134);

			int[] researchInstitutePrice =
				TableMgr.GetResearchInstitutePrice (Lab.index,
				                                    (TableMgr.eRESEARCH_TYPE)TableMgr.researchInstitute_Info [index].UPType,
				                                    index);

			int userItemCnt1 = Constant.Instance.GetUserItemCnt (priceType1);
			int userItemCnt2 = Constant.Instance.GetUserItemCnt (priceType2);

			bool isEnough1 = userItemCnt1 >= researchInstitutePrice [0];
			bool isEnough2 = userItemCnt2 >= researchInstitutePrice [1];

			// A cost that is covered shows only the price with group separators. One that is short
			// shows held over needed through format, e.g. "1,200/5,000".
			labelType1.text = isEnough1 ?
				researchInstitutePrice [0].ToString ("n0") :
				string.Format (format, userItemCnt1, researchInstitutePrice [0]);

			if (priceType2 < 0) {
				iconType2.gameObject.SetActive (false);
				labelType2.gameObject.SetActive (false);
			} else {
				iconType2.gameObject.SetActive (true);
				labelType2.gameObject.SetActive (true);
				iconType2.spriteName = TableMgr.item_info [priceType2].imageName;
				labelType2.text = isEnough2 ?
					researchInstitutePrice [1].ToString ("n0") :
					string.Format (format, userItemCnt2, researchInstitutePrice [1]);
			}

			// The row can be bought only when both costs are covered.
			SetActiveButton (isEnough1 && isEnough2);
		}
	}

	public void Research ()
	{
		// When the global research limit for Lab.index is reached, popup 27 opens instead and
		// selectedIndex is left unchanged.
		if (Constant.Instance.isMaxResearch (Lab.index)) {
			TagMgr.MainUIMgr.CreatePopup (27);
			return;
		}

		selectedIndex = index;

		TagMgr.lab.ShowLabPopup ();
	}

	/// <summary>
	/// Turning off the UIButton component and setting its Disabled state makes the row look greyed
	/// out and also stops it reacting to clicks.
	/// </summary>
	private void SetActiveButton (bool isActive)
	{
		button.enabled = isActive;
		button.state = isActive ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
	}
}
