using UnityEngine;
using SimpleJSON;

/// <summary>
/// Main screen widget references, assigned in the scene; M_MainScene binds the buttons and toggles
/// the red dots.
/// </summary>
public class V_MainScene : MonoBehaviour {

	public MVCEventTrigger GeneralsBtn;                 // 武将按钮
	public MVCEventTrigger EquipBagBtn;					// 装备背包
	public MVCEventTrigger SignInBtn;					// 签到
	public MVCEventTrigger LoginDayBtn;					// 登陆礼包
	public MVCEventTrigger LevelGiftBtn;				// 升级礼包
	public MVCEventTrigger RefineBtn;					// 返利
	public MVCEventTrigger MailBtn;						// 邮箱
	public MVCEventTrigger ChatBtn;						// 聊天窗口
	public MVCEventTrigger MenuBtn;						// 菜单按钮
	public MVCEventTrigger FriendBtn;					// 好友按钮
	public MVCEventTrigger DestinyBtn;					// 缘结
	public MVCEventTrigger GuildBtn;					// 军团按钮
	public MVCEventTrigger TaskBtn;						// 任务按钮
	public MVCEventTrigger AstrologyBtn;				// 占星按钮
	public MVCEventTrigger FamousGeneralBtn;			// 名将召唤界面
	public MVCEventTrigger WonderfulActivityBtn;		// 精彩活动
	public MVCEventTrigger FightSoulBtn;				// 战魂
	public MVCEventTrigger RankingBtn;					// 排行按钮
	public MVCEventTrigger FunctionBtn;					// 功能屏蔽按钮
	public MVCEventTrigger PetBtn;						// 宠物
	public MVCEventTrigger RechargeBtn;					// 充值

	/// <summary>
	/// M_MainScene.setArrow reads this view's local x to choose which arrows show.
	/// </summary>
	public UIScrollView ScrollView;						// 中间ScrollView
	public GameObject RightArrow;
	public GameObject LeftArrow;
	
	public GameObject StarGeneralRed;					// 名将召唤红点
	public GameObject GeneralsRed;						// 武将红点显示
	public GameObject EquipRed;							// 装备红点显示
	public GameObject AsterRed;							// 占星红点显示
	public GameObject DestinyRed;						// 缘结红点显示
	public GameObject PetRed;                           // 宠物红点显示
	public GameObject TeamRed;							// 军团红点显示
	public GameObject FriendRed;						// 好友红点显示
	public GameObject MailRed;							// 邮件红点显示
	public GameObject ChatRed;							// 聊天红点显示
	public GameObject DailytaskRed;						// 日常任务红点显示
	public GameObject LogindaysRed;						// 登录七日礼包红点显示
	public GameObject LevelgiftRed;						// 等级礼包红点显示
	public GameObject SuccessionsRed; 					// 连续七日礼包红点显示
	public GameObject WonderfulActivityRed;				// 精彩活动红点显示
}
