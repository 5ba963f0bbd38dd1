using UnityEngine;

/// <summary>
/// Holds one pet icon's widgets: a selection marker, picture, labels, background layers and
/// quality, plus transforms for forage animation, experience gain, fans change and a marker.
/// </summary>
public class V_PetIcon : MonoBehaviour {

	public Transform PetIconSelectT;
	public UITexture PetPicT;
	public MVCEventTrigger Pic;
	public UILabel Level;
	public UILabel Name;
	public UILabel Position;
	public Transform PetItemBg;
	public Transform PetItemSubBg;
	public UILabel Quality;
	
	public Transform ForageAniT;
	public Transform ExpGetT;
	public Transform FansDeltaT;
	public Transform MarkT;
}
