/*
 * References for one arena player row; M_ArenaItem's hero slots index Icons and IconBgs up to slot
 * 3.
 */
using UnityEngine;

public class V_ArenaItem : MonoBehaviour {
	
	public MVCEventTrigger FightBtn;
	public MVCEventTrigger LineUpBtn;
	public UILabel Level;
	public UILabel Name;
	public UILabel Ranking;
	public UILabel Coin;
	public UILabel Prestige;
	public UISprite Bg;
	public UISprite[] Icons;
	public UISprite[] IconBgs;
}
