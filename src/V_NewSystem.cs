/*
 * Scene references for the new-system notice, filled in by M_NewSystem.
 */
using UnityEngine;

public class V_NewSystem : MonoBehaviour {
	
	public MVCEventTrigger GotoBtn;
	
	public UILabel TitleTips;
	public UILabel Intro;
	public UISprite Icon;
}
