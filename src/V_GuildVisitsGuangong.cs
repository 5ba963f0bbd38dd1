using UnityEngine;

/// <summary>
/// Guan Gong worship popup: one button per offering, laid out like the build popup.
/// </summary>
public class V_GuildVisitsGuangong : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] Btns = new MVCEventTrigger[4];
	public GrayColor[] BtnColors = new GrayColor[4];
	public UILabel WorshipDynamic;
	public UILabel Coin;
	public UILabel Gold;
	public UILabel PersonalContribute;
}
