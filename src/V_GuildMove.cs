using UnityEngine;

/// <summary>
/// Guild news (动态) list.
/// </summary>
public class V_GuildMove : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public UIGrid Grid;
	public Transform MoveItem;
}
