using UnityEngine;

/// <summary>
/// Guan Gong worship popup: one button per offering, laid out like the build popup.
/// </summary>
public class V_GuildVisitsGuangong : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] Btns;
	public GrayColor[] BtnColors;
	public UILabel WorshipDynamic;
	public UILabel Coin;
	public UILabel Gold;
	public UILabel PersonalContribute;
}
