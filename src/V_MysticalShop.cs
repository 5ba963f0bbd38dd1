/*
 * Scene references for the mystical shop panel: row prefab and grid, counters, refresh and refine
 * buttons, cooldown tips and the reward prefab.
 */
using UnityEngine;

public class V_MysticalShop : ViewBase {
	public Transform Item;
	public UIGrid Grid;
	public UIScrollView ScrollView;
	public UILabel jadesoulCount;
	public UILabel coolTime;
	public UILabel refreshInfo;  //刷新信息
	public MVCEventTrigger RefreshBtn;  
	public GameObject[] RefreshTips;  //刷新商店文字描述
	public MVCEventTrigger RefineBtn;  //洗练按钮
	public GameObject CoolTimeTips;
	public GameObject MaxFreeTips;
	public Transform RewardMC;

}
