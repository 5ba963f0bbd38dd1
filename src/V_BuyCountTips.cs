/*
 * Inspector references for the buy-count prompt's three buttons and four labels, read by
 * M_BuyCountTips.
 */
using UnityEngine;

public class V_BuyCountTips : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ConfirmBtn;
	public MVCEventTrigger CancelBtn;
	public UILabel Title;
	public UILabel BuyNums;
	public UILabel VipLevel;
	public UILabel FreeNums;
}
