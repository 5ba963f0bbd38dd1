/*
 * Holds the widgets that M_PetBag drives. It reads the triggers, hides and shows BagT and PatchT
 * as tabs, and clones PetListItemT and PatchListItemT into their grids. It also clones TipsPanelT
 * for the expand prompt and writes the four top labels.
 */
using UnityEngine;

public class V_PetBag : MonoBehaviour {
	
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger ExpandBag;
	public MVCEventTrigger BagBtn;
	public MVCEventTrigger PatchBtn;
	public MVCEventTrigger ExpandBtn;
	
	//宠物背包
	public Transform BagT;
	public Transform PetListItemT;
	public UIGrid PetListGrid;
	public UIScrollView PetScrollView;
	public Transform TipsPanelT;
	
	//碎片
	public Transform PatchT;
	public Transform PatchListItemT;
	public UIGrid PatchListGrid;
	public UIScrollView PatchScrollView;
	
	public UILabel UserFightPoint;
	public UILabel Copper;
	public UILabel Coin;
	/// <summary>
	/// BagContent shows "count/capacity".
	/// </summary>
	public UILabel BagContent;
	
	
}
