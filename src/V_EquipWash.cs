/*
 * Inspector references of the washing popup, without logic.
 */
using UnityEngine;

/// <summary>
/// Equipment washing popup.
/// </summary>
public class V_EquipWash : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger WashBtn;
	public MVCEventTrigger WashBtn5;
	public MVCEventTrigger WashBtn10;
	public MVCEventTrigger CancelBtn;
	public MVCEventTrigger ReplaceBtn;
	public UIToggle[] ToggleArr;
	public UILabel Name;
	public UILabel Name2;
	public UILabel StrengthLv;
	public UILabel Quality;
	public UILabel WashStoneNum;
	public UILabel RoleName;
	public UILabel RoleLevel;
	public UILabel VipLevel;
	public UILabel Coin;
	public UILabel Gold;
	public UISprite IconBg;
	/// <summary>
	/// Icon is a UITexture, unlike the UISprite IconBg, so it shows a whole Texture through
	/// mainTexture rather than a sprite picked by name from an atlas.
	/// </summary>
	public UITexture Icon;
}
