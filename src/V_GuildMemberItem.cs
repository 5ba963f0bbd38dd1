using UnityEngine;

/// <summary>
/// One member row; a click opens the action popup.
/// </summary>
public class V_GuildMemberItem : MonoBehaviour {
	public MVCEventTrigger Btn;
	public UISprite Icon;
	public UILabel Name;
	public UILabel Level;
	public UILabel Fight;
	public UILabel Post;
	public UILabel Contribute;
}
