/*
 * Holds the inspector-assigned widgets that M_Task reads and binds for the task list, score boxes,
 * progress bar and two reward popups.
 */
using UnityEngine;

public class V_Task:MonoBehaviour {
	public MVCEventTrigger ExitBtn;
    /// <summary>
    /// M_Task binds indices 0 to 2 of BoxBtn and RewardBoxtn, so both arrays need three entries.
    /// </summary>
    public MVCEventTrigger[] BoxBtn;
    public MVCEventTrigger[] RewardBoxtn;
    public Transform ScrollView;//scrollview
    public Transform TaskItem;
    public UILabel CurScore;//当前积分数
    public UILabel BoxScroe1;
    public UILabel BoxScroe2;
    public UILabel BoxScroe3;
    public UISprite Box_n_1;
    public UISprite Box_n_2;
    public UISprite Box_n_3;
    public UISprite Box_h_1;
    public UISprite Box_h_2;
    public UISprite Box_h_3;
    public UISprite Bar;
    public GameObject RewardObj;//领取奖励
    public UILabel NeedIntegral;
    public MVCEventTrigger RewardBtn;
    public MVCEventTrigger CloseBtn;
    public UISprite RewardBtn_sprite;
    public UIButton btn;
    public UILabel num;
    public GameObject Silver;//银
    public GameObject Gold;//金
    public GameObject Gift;//礼包

    /// <summary>
    /// item and parentItem serve the claim popup in rewardItemInit.
    /// </summary>
    public Transform item;
    public Transform parentItem;

    public MVCEventTrigger certainBtn;
    public MVCEventTrigger closeBtn;
    /// <summary>
    /// Item and ItemIcon serve the success popup in rewardItemInit2, separate from item and
    /// parentItem above.
    /// </summary>
    public Transform Item;
    public Transform ItemIcon;
    public GameObject RewardObj2;//领取成功
    public UILabel comStatu;
    public UILabel label;
}
