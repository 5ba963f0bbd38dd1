using UnityEngine;

/// <summary>
/// Pet picker screen. The top label shows how many pets are selected, the bottom label shows the
/// skill points they would give, and ConfirmBtn applies the choice.
/// </summary>
public class V_PetList : MonoBehaviour {
	//	返回按钮
	public MVCEventTrigger	ReturnBtn;
	//	子面板列表
	public UIGrid			PetListGrid;
	public Transform		PetItemT;
	//	底部Panel
	public Transform		BottomT;
	//	顶部	已选择数量
	public UILabel			SelectNum;
	//	底部	获得的技能点
	public UILabel			GotSkillPoint;
	//	确认
	public MVCEventTrigger	ConfirmBtn;
}
