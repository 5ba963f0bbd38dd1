/*
 * One shop prop row, filled by M_ShopProp with price, limit text and item details.
 */
using UnityEngine;

public class V_ShopProp:MonoBehaviour
{
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Name;
	public UILabel Des;
	public UILabel Price;
	public UILabel MaxNumTip;
	public MVCEventTrigger BuyBtn;
}
