/*
 * Widget references for one buy row; Gray greys the row when no exchanges remain.
 */
using UnityEngine;

public class V_WeekenShopBuyItem:ViewBase
{
	public UILabel Name;
	public UILabel Max;
	public UILabel Count;
	public UILabel NeedType;
	public UILabel NeedCost;
	public UISprite NeedTypeIcon;
	public UISprite Icon;
	public MVCEventTrigger IconBtn;
	public MVCEventTrigger ChangeBtn;
	public GrayColor Gray;
}
