using UnityEngine;

/// <summary>
/// Holds the widgets of the pet list screen. It has the same bag and patch tab layout as V_PetBag,
/// with an item template, grid and scroll view for each. It also adds a fight tab and tab triggers.
/// </summary>
public class V_PetList : MonoBehaviour {

	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger BagBtn;
	public MVCEventTrigger CapturedBtn;
	public MVCEventTrigger SelectBtn;
	
	public MVCEventTrigger PetIconInfoBtn;
	public MVCEventTrigger PetIconCaptruedBtn;
	
	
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
	
	//出战
	public Transform FightT;
	/// <summary>
	/// The fight tab clones PetIconItemT into two grids, and only the first has a scroll view.
	/// </summary>
	public Transform PetIconItemT;
	public UILabel PetIconFightContent;
	public Transform PetIconGrid1T;
	public UIScrollView PetIconFightScrollView;
	public Transform PetIconGrid2T;
	
	/// <summary>
	/// The top labels match V_PetBag's, including the count/capacity label.
	/// </summary>
	public UILabel UserFightPoint;
	public UILabel Copper;
	public UILabel Coin;
	public UILabel BagContent;

}
