/*
 * Scene references for one shop row: icon prefab, exchange button, count, cost, currency sprite
 * and grey effect.
 */
using UnityEngine;

public class V_MysticalShopItem : ViewBase {
	public Transform Item;
	public UILabel Name;
	public MVCEventTrigger ExchangeBtn;
	public UILabel ExchangeCount;
	public GrayColor GrayColor;
	public UILabel NeedCost;
	public UISprite CostType;
	public UILabel CostTypeText;
	public UIAtlas[] Atlas;
	public UIAtlas HeroBgAtlas;
	
}
