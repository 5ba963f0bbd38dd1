using UnityEngine;

/// <summary>
/// A story line in the battle: the speaker's head and name, the text, and the whole panel to click on.
/// </summary>
public class V_Dialog : MonoBehaviour {
	public UISprite Head;
	public UILabel Name;
	public UILabel Content;
	public MVCEventTrigger NextBt;
}
