/*
 * Inspector references of the soul popup, with no behaviour.
 */
using UnityEngine;

/// <summary>
/// Fight soul detail popup.
/// </summary>
public class V_SoulInfo : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger CloseViewBtn;
	public MVCEventTrigger UpgradeBtn;
	public MVCEventTrigger CloseViewBtn2;
	public MVCEventTrigger EquipedSoulUpgrade;
	public MVCEventTrigger EquipedSoulChange;
	public UILabel SoulName;
	public UILabel SoulType;
	public UILabel SoulLevel;
	public UILabel SoulTypeName;
	public UISprite SoulPic;
	public UISprite SoulBg;
	public Transform UpgradeT;
	public Transform CloseT1;
	public Transform CloseT2;
	public Transform BottomT1;
	public Transform BottomT2;
	public GameObject[] Stars;
	/// <summary>
	/// Typed as UIRect, the NGUI base of both UIWidget and UIPanel, so either kind of background
	/// can be assigned.
	/// </summary>
	public UIRect BgRect;
}
