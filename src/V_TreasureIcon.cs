/*
 * Widgets of one treasure icon: sprite, background, button, count label and board.
 */
using UnityEngine;

public class V_TreasureIcon : MonoBehaviour
{
	public UISprite Icon;
	public UISprite IconBg;
	public MVCEventTrigger IconBtn;
	
	public UILabel Num;
	public UISprite NumBg;
	
	public GameObject BgBoard;
}
