/*
 * One sign-in entry: its sign-in and supply buttons and labels, and a reward table and grid.
 * Background, line and tag objects are kept for supply and sign-in state.
 */
using UnityEngine;

public class V_SignInItem:MonoBehaviour
{
	public MVCEventTrigger SignInBtn;
	public MVCEventTrigger SupplyBtn;
	public UILabel Name;
	public UILabel Vip;
	public UILabel SupplyBtnText;
	
	public UITable RewardTable;
	public UIGrid Grid;

	public GameObject ButtonsBg;
	public GameObject SupplyBg;
	public GameObject SupplyLine;

	public GameObject SignInTag;
}
