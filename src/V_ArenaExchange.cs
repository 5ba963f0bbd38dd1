/*
 * References for one exchange-shop row; M_ArenaExchange switches Icon between the equipment and
 * hero atlases by item type.
 */
using UnityEngine;

public class V_ArenaExchange : MonoBehaviour {
	
	public MVCEventTrigger ExchangeBtn;
	public UILabel Name;
	public UILabel Content;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Prestige;
	public UILabel NumTips;
	public UILabel Nums;
	public UILabel LevelLimit;
	
	public UIAtlas EquipAtlas;
	public UIAtlas HeroAtlas;
	public UIAtlas HeroBgAtlas;
}
