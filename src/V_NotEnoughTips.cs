/*
 * References for the shortage prompt's three buttons, item display, price label and owned-count
 * label.
 */
using UnityEngine;

public class V_NotEnoughTips : MonoBehaviour {
		
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger BuyBtn;
	public MVCEventTrigger UseBtn;
	public UILabel Content;
	
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Name;
	public UILabel CostGold;
	public UILabel OwnNums;
}
