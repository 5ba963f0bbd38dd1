/*
 * Recharge screen parts: VIP level and progress display, a scrolling table of recharge items, and
 * a first-recharge panel with its own icon grid. The month-card panel and its buy trigger are kept
 * separately.
 */
using UnityEngine;

public class V_Recharge:MonoBehaviour
{
	//充值
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger VipBtn;
	public MVCEventTrigger MonthGiftBtn;	
	public UILabel CurrentVipLevel;
	public UILabel NextVipLevel;
	public UILabel ProgressLabel;	
	public UIProgressBar ProgressBar;
	public UILabel RechargeTip1;
	public UILabel RechargeTip2;	
	public UIScrollView ScrollView;
	public UITable Table;
	public Transform RechargeItem;


	public UISprite RechargeBg;
	public GameObject FirstRechargeObj;
	public UILabel FirstRechargName;
	public UIScrollView FirstScrollView;
	public UIGrid Grid;
	public Transform IconItem;

	//月度卡
	public GameObject MonthCardObj;
	public MVCEventTrigger BuyMonthCard;

}
