/*
 * Inspector references for the equipment bag, with no methods of its own.
 */
using UnityEngine;

/// <summary>
/// Equipment bag screen: equipment and special-item tabs.
/// </summary>
public class V_EquipBag : MonoBehaviour {
	/// <summary>
	/// Tab arrays whose sizes come from the prefab; nothing here checks that they match.
	/// </summary>
	public MVCEventTrigger[] BtnMenuM;
	public UISprite[] BtnMenuS;
	public UIButton[] BtnMenuB;
	public MVCEventTrigger SellBtn;
	public MVCEventTrigger ExpandBtn;
	public Transform TipsPanel;
	public Transform CombineReward;
	public UIGrid EquipGrid;
	public UIGrid EquipSPGrid;
	public Transform EquipItem;
	public Transform EquipSPItem;
	public UIScrollView Scroll;
	public UILabel Capacity;
}
