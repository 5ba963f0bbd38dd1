/*
 * Only public fields, filled from the prefab by Unity. With no methods here, every use of these
 * widgets lives in other classes.
 */
using UnityEngine;

/// <summary>
/// Item bag screen: goods and treasure tabs.
/// </summary>
public class V_Bag : MonoBehaviour {
	/// <summary>
	/// These three tab arrays get their sizes from the prefab, and nothing here checks that their
	/// lengths match.
	/// </summary>
	public MVCEventTrigger[] BtnMenuM;
	public UISprite[] BtnMenuS;
	public UIButton[] BtnMenuB;
	public MVCEventTrigger SellBtn;
	public MVCEventTrigger ExpandBtn;
	public Transform TipsPanel;
	public Transform UseGoodsReward;
	public Transform UseGoodPop;
	public UIGrid DaojuGrid;
	public UIGrid TreasureGrid;
	public Transform DaojuItem;
	public Transform TreasureItem;
	public UIScrollView Scroll;
	public UILabel Capacity;
}
