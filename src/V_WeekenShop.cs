/*
 * Widget references for the weekend shop. The fields ending in 1 serve the closed-shop view, and
 * those ending in 2 serve the open-shop buy list.
 */
using UnityEngine;

public class V_WeekenShop:ViewBase
{
	public GameObject HasOpenPanel;
	public GameObject NotOpenPanel;
	/// <summary>
	/// Item1 is cloned both for the closed-shop list and for the preview grid.
	/// </summary>
	public Transform Item1;
	public UIGrid Grid1;
	public UIScrollView ScrollView1;
	public UILabel CoolTime1;
	public Transform Item2;
	public UIGrid Grid2;
	public UIScrollView ScrollView2;
	public UILabel CoolTime2;
	public UILabel ChangeTimes;
	public UILabel RefreshTimes;
	public UILabel JadesoulCount;
	public MVCEventTrigger PreviewBtn;
	public MVCEventTrigger RefreshBtn;
	public GameObject PreviewPanel;
	public MVCEventTrigger PreviewPanelCloseBtn;
	public UIGrid PreviewGrid;
	public UIScrollView PreviewScrollView;
	/// <summary>
	/// Shown on a tag 2 reply and hidden by either reward button.
	/// </summary>
	public GameObject RewardPanel;
	public UILabel RewardName;
	public UILabel RewardCount;
	public UISprite RewardIcon;
	public UILabel RewardIntro;
	public MVCEventTrigger RewardCloseBtn;
	public MVCEventTrigger RewardConfirmBtn;
}
