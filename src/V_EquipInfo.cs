/*
 * Inspector references of the detail popup, with no logic here.
 */
using UnityEngine;

/// <summary>
/// Equipment (and treasure) detail popup.
/// </summary>
public class V_EquipInfo : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ConfirmBtn;
	public MVCEventTrigger ReplaceBtn;
	public MVCEventTrigger UnloadBtn;
	public MVCEventTrigger StrengthBtn;
	public MVCEventTrigger WashBtn;
	public UILabel StrengthLv;
	public UILabel StrengthLv2;
	public UILabel NextProperty;
	public UILabel SuitTitle;
	public UILabel Quality;
	public UILabel EquipName;
	public UILabel CurrentProperty;
	public Transform TreasurejibanItem;
	public Transform TreasurejibaGroup;
	public UITable Table;
	/// <summary>
	/// The Suit arrays have no size here, so their lengths come from the prefab. An index that is
	/// valid in one is only valid in the others if the prefab sets them to equal lengths.
	/// </summary>
	public UISprite[] SuitIcon;
	public UISprite[] SuitIconBg;
	public UILabel[] SuitName;
	public GameObject[] SuitEffect;
	public GrayColor[] SuitGrays;
	public UILabel[] SuitBouns;
	public UISprite Icon;
	public UISprite IconBg;
	public GameObject[] Stars;
	public UIGrid StarGrid;
}
