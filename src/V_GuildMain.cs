using UnityEngine;

/// <summary>
/// Guild hall: guild and own labels, the menu strip and the buttons of the guild sub-screens.
/// </summary>
public class V_GuildMain : MonoBehaviour {
	public GuildBtnMenu BtnMenu;
	public MVCEventTrigger BuildBtn;
	public MVCEventTrigger ShopBtn;
	public MVCEventTrigger GuangongBtn;
	public MVCEventTrigger MessageBtn;
	public MVCEventTrigger GuildListBtn;
	public UILabel GuildName;
	public UILabel GuildLv;
	public UILabel GuildExp;
	public UILabel Members;
	public UILabel Notice;
	public UILabel Post;
	public UILabel Contribute;
}
