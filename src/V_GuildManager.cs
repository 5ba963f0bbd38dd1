using UnityEngine;

/// <summary>
/// Guild settings: the notice and the guild password.
/// </summary>
public class V_GuildManager : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger NoticeBtn;
	public MVCEventTrigger PasswordBtn;
	public UILabel Notice;
}
