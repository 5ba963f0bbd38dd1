using UnityEngine;

/// <summary>
/// Guild message board: the list of GuildMessageItem rows and a post box.
/// </summary>
public class V_GuildMessage : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger SendBtn;
	public UIInput MessageInput;
	public UIGrid Grid;
	public Transform MessageItem;
}
