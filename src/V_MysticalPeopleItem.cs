/*
 * Scene references for one mystical people row, filled in by its model.
 */
using UnityEngine;

public class V_MysticalPeopleItem : ViewBase {
	public UILabel Max;
	public UILabel Cost;
	public MVCEventTrigger ChangeBtn;
	public GrayColor Gray;

	public UILabel NeedCost;
	public Transform Item;
}
