/*
 * Holds the recharge-gift panel widgets: progress and time labels, the preview strip, the reward
 * popup, the current-day grid, the get button, and the reward-window prefab.
 */
using UnityEngine;

public class V_RechargeGift : ViewBase
{
    public UILabel RechargeGold;

    public UILabel StartTime;

    public UILabel RemainTime;

    public Transform PreviewItem;

    public UIScrollView PreviewScrollview;

    public GameObject rewardWindow;

    public UIGrid WindowGrid;

    public MVCEventTrigger WindowCloseBtn;

    public MVCEventTrigger WindowConfirmBtn;

    public Transform WindowItem;

    public UILabel Day;

    public UIGrid Grid;

    public MVCEventTrigger GetBtn;

    public UILabel GetText;

    public Transform RewardMC;
}
