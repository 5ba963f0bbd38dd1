using UnityEngine;

/// <summary>
/// Guild building (donation) popup.
/// </summary>
public class V_GuildBuild : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] Btns;
	public GrayColor[] BtnColors;
	public UILabel BuildDynamic;
	public UILabel Coin;
	public UILabel Gold;
	public UILabel PersonalContribute;
	public UILabel NextLevelNeed;
	public UILabel GuildLv;
	public UILabel BulidExp;
}
