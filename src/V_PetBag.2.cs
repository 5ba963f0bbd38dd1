using UnityEngine;

/// <summary>
/// Inspector-wired references for the pet bag screen. Pets and pet fragments have separate panels,
/// each with its own grid, item template and scroll view, so the two lists are filled
/// independently.
/// </summary>
public class V_PetBag : MonoBehaviour {
	//	返回
	public MVCEventTrigger	ReturnBtn;
	//	包裹容量
	public UILabel			BagContent;
	//	宠物列表表格
	public UIGrid			PetListGrid;
	//	宠物碎片列表
	public UIGrid			PatchListGrid;
	//	表格单元
	public Transform		PetListItemT;
	public Transform		PatchListItemT;
	//	扩大背包
	public MVCEventTrigger	ExpandBag;
	//	背包按钮
	public MVCEventTrigger	BagBtn;
	//	碎片按钮
	public MVCEventTrigger	PatchBtn;
	//	扩充按钮
	public MVCEventTrigger	ExpandBtn;
	//	背包Panel
	public Transform		BagT;
	//	碎片Panel
	public Transform		PatchT;
	//	TipsPanel
	public Transform		TipsPanelT;
	//	CrollView-背包
	public UIScrollView		PetScrollView;
	//	CrollView-碎片
	public UIScrollView		PatchScrollView;
	//	顶部信息栏
	public UILabel			UserFightPoint;
	public UILabel			Copper;
	public UILabel			Coin;
}
