using UnityEngine;

/// <summary>
/// Holds one pet list item's widgets. It matches the icon view minus the sub-background and quality
/// label.
/// </summary>
public class V_PetItem : MonoBehaviour {
	
	public Transform PetItemSelectT;
	public UITexture PetPicT;
	public MVCEventTrigger Pic;
	public UILabel Level;
	public UILabel Name;
	public UILabel Position;
	public Transform PetItemBg;

	public Transform ForageAniT;
	public Transform ExpGetT;
	public Transform FansDeltaT;
	public Transform MarkT;
}
