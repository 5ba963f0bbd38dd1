/*
 * Widget references for one display-only shop cell, filled by M_WeekenShopItem.
 */
using UnityEngine;

public class V_WeekenShopItem:ViewBase
{
	public UILabel Name;
	public UILabel Count;
	public UISprite Icon;
	public UISprite IconBorder;
	public MVCEventTrigger IconBtn;
}
