using UnityEngine;

/// <summary>
/// One fight soul badge.
/// </summary>
public class V_Soul : MonoBehaviour {
	public MVCEventTrigger PicClick;
	public UILabel Level;
	public new UILabel name;
	public UISprite Pic;
	public UISprite SoulBg;
	public GameObject SelectedBg;
}
