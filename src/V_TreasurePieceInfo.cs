/*
 * Widgets of the piece detail panel: close and rob buttons, icon, name, intro and count.
 */
using UnityEngine;

public class V_TreasurePieceInfo : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger RobBtn;
	
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Name;
	public UILabel Intro;
	public UILabel Nums;
	
}
