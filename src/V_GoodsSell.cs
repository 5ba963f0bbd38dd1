using UnityEngine;

/// <summary>
/// Selling screen shared by equipment (M_EquipSell) and heroes (M_GeneralsSell).
/// </summary>
public class V_GoodsSell : MonoBehaviour {
	public MVCEventTrigger SellBtn;
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger StarSortBtn;
	public Transform SellByStar;
	public UIGrid ScrollGrid;
	public Transform SellItem;
	public Transform SpSellItem;
	public Transform HeroSellItem;
	public Transform TipsPanel;
	public UIScrollView Scroll;
	public UILabel SellNum;
	public UILabel SellMoney;
}
