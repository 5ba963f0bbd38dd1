/*
 * Prop tips parts: close trigger, name, description and Getway labels, and icon sprites.
 */
using UnityEngine;

public class V_PropItemTips: MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UILabel Name;
	public UILabel Des;
	public UILabel Getway;
	public UISprite Icon;
	public UISprite IconBg;
}
