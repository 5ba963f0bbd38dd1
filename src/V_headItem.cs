using UnityEngine;

/// <summary>
/// One guard head in the grab-guard window of the mineral screens.
/// </summary>
public class V_headItem : MonoBehaviour {
	public UISprite icon;
	public UILabel nickname;
	public UILabel level;
	public MVCEventTrigger grabBtn;
}
