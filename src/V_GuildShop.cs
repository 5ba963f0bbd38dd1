using UnityEngine;

/// <summary>
/// Guild shop; TabBtns[0] is the personal store, [1] the guild store. Rows carry GuildShopItem.
/// </summary>
public class V_GuildShop : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] TabBtns;
	public UIGrid Grid;
	public Transform ShopItem;
	public UILabel Contribute;
}
