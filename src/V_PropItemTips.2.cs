/*
 * Widgets of the item tip popup; CloseBtn may be unset, and Atlas needs four entries.
 */
using UnityEngine;

public class V_PropItemTips : MonoBehaviour {
	
	public MVCEventTrigger CloseBtn;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Intro;
	public UILabel Name;
	public UILabel Num;
	public UIAtlas[] Atlas;
}
