/*
 * References for one login reward row's icon template, claim button and label, day label and icon
 * grid.
 */
using UnityEngine;

public class V_TotalLoginRewardItem : ViewBase {

	public Transform RewardItem;
	public MVCEventTrigger RecieveBtn;
	public UILabel RecieveBtnText;
	public UILabel DayText;
    public UIGrid Grid;
}
