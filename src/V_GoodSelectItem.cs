/*
 * Holds the NGUI widget references for one goods row of a selection list; it has fields only and
 * no behaviour.
 */
using UnityEngine;

public class V_GoodSelectItem : MonoBehaviour {
	public UIToggle Check;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Name;
	public UILabel Level;
	public UILabel Quality;
	public UILabel Price;
	public UILabel Stars;
	public UILabel Intro;
	public UILabel TypeName;
	public UILabel TreasureLevel;
	public UILabel TreasureDiamons;
	public UILabel Num;
	public UIAtlas ItemIconAtlas;
	public UISprite CoinIcon;
}
