/*
 * Inspector-assigned references for the sign-in panel used by M_MonthSign: the day cell template
 * and grid, the header labels, the reward popup, and the instruction panel with its two icon
 * atlases.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

public class V_MonthSign : ViewBase {
	/// <summary>
	/// Template cloned once per day by M_MonthSign.setItemList.
	/// </summary>
	public Transform item;

	public UIGrid ItemGrid;

	public UIScrollView ItemScrollView;

	public UILabel SigninDay;

	public UILabel Month;

	public Transform RewardMC; 

	public GameObject GetRewardPanel;

	public MVCEventTrigger RewardCloseBtn;

	public MVCEventTrigger RewardConfirmBtn;

	public UISprite RewardItemIconBorder;

	public UILabel RewardItemName;

	public UILabel RewardItemCount;

	public GameObject InstructionPanel;

	public UISprite Icon;

	public UILabel InsName;

	public UILabel InsNum;

	public UILabel InsText;

	public UILabel InsVip;

	public UILabel InsDay;

	public UIAtlas[] Atlas;

	public MVCEventTrigger CloseInsPanelBtn;

	public UISprite IconBorder;

	public MVCEventTrigger ConfirmBtn;

	public UILabel ConfirmBtnText;

	public GameObject RewardTips;

	public UILabel RewardTipsVIP;

	public MVCEventTrigger CloseRewardTipsBtn;
}
