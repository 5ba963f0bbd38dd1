using UnityEngine;

/// <summary>
/// One row of the fight soul lists.
/// </summary>
public class V_SoulItem : MonoBehaviour {
	public MVCEventTrigger Upgrade;
	public MVCEventTrigger IconClick;
	public UILabel Level;
	public UILabel SoulName;
	public UILabel Star;
	public UILabel Quality;
	public UILabel Des;
	public UILabel BtnType;
	public UILabel EquippedOn;
	public UISprite SoulPic;
	public UISprite SoulBg;

	// The prefab's button label (M_SoulItem picks the action by it).
	void Awake() {
		BtnType.text = "升 级";
	}
}
