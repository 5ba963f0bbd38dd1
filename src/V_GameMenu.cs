using UnityEngine;

/// <summary>
/// Bottom menu tab buttons and their red dots; only fields are declared here.
/// </summary>
public class V_GameMenu : MonoBehaviour {
	public MVCEventTrigger HomeBtn;                     // 首页按钮
	public MVCEventTrigger BattleArrayBtn;              // 队伍按钮
	public MVCEventTrigger DuplicateBtn;                // 副本按钮
	public MVCEventTrigger ActivityBtn;					// 玩法按钮
	public MVCEventTrigger ShopBtn;						// 商店按钮
	public MVCEventTrigger BagBtn;						// 背包按钮

	public GameObject SquadRed;							// 队伍红点
	public GameObject CopyRed;							// 副本红点
	public GameObject ActivityRed;						// 玩法红点
	public GameObject ShopRed;							// 商店红点
	public GameObject BagRed;							// 背包红点
}
