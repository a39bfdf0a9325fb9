/*
 * Builds and refreshes the rows of one research tab under this object, one row per entry in the
 * link list chosen by tabIndex and the Grade of the fighter at MainPivot.selectIdx. Start clones
 * item for each entry, and each row's LabOnClick shows the entry it is given. ResetData reuses the
 * same rows or rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class LabGrid : MonoBehaviour
{
	public GameObject item;
	public short tabIndex;
	public UIGrid grid;

	private GameObject[] objs;
	private LabOnClick[] items;

	void Start ()
	{
		// grid is used only for cellHeight when the rows are placed.
		if (grid == null) {
			grid = GetComponent<UIGrid> ();
		}

		List<short> researchTabGradeLink =
			TableMgr.researchTabGradeLink [(int)tabIndex] [TableMgr.fighter [MainPivot.selectIdx].Grade];
		int length = researchTabGradeLink.Count;

		objs = new GameObject[length];
		items = new LabOnClick[length];

		for (int i = 0; i < length; i++) {
			objs [i] = Instantiate (item, Vector3.zero, Quaternion.identity) as GameObject;
			objs [i].transform.parent = transform;
			objs [i].transform.localScale = Vector3.one;
			// Rows are stacked downward, so with cellHeight 100 row 2 sits at y = -200.
			objs [i].transform.localPosition = new Vector3 (0, i * -grid.cellHeight, 0);
			items [i] = objs [i].GetComponent<LabOnClick> ();
			items [i].SetValue (researchTabGradeLink [i]);
		}
	}

	/// <summary>
	/// Reuses the rows built in Start, or builds them again when the grade's link list has another
	/// length.
	/// </summary>
	public void ResetData ()
	{
		// objs is null until Start has run, so there is nothing to refresh yet.
		if (objs == null) {
			return;
		}

		List<short> researchTabGradeLink =
			TableMgr.researchTabGradeLink [(int)tabIndex] [TableMgr.fighter [MainPivot.selectIdx].Grade];

		// When the count differs, the old rows are destroyed and Start refills objs and items to
		// the new length.
		if (objs.Length != researchTabGradeLink.Count) {
			for (int i = 0; i < objs.Length; i++) {
				Destroy (objs [i]);
			}
			Start ();
			return;
		}

		for (int i = 0; i < objs.Length; i++) {
			items [i].SetValue (researchTabGradeLink [i]);
		}
	}
}
