/*
 * Inspector-assigned widget references for the trial tower screen; the class has no logic of its
 * own.
 */
using UnityEngine;

public class V_TrialTower : ViewBase {

    public UILabel[] UserInfo;

    public UILabel CurrentLayer;

    public UILabel Condition;

    public UILabel Copper;

    public UILabel HeroSoul;

    public UILabel IconLayer;

    public UILabel NextIconLayer;

    public UILabel FreeReset;

    public UILabel FinishCost;

    public Transform TipPanel;

    /** 剩余扫荡次数 */
    public GameObject[] ChallengeTimes;

    /** 扫荡剩余冷却时间 */
    public UILabel SweepCoolTime;

    /** 刷新动画 */
    public GameObject RefreshMC;

    /** 刷新过渡动画 */
    public UISprite RefreshSprite;

    public UISprite Icon;

    public UISprite NextIcon;

    public UISprite IconBg1;

    public UISprite IconBg2;

    public UISprite NextIconBg1;

    public UISprite NextIconBg2;

    public GameObject RewardBox;

    public MVCEventTrigger RewardBoxBtn;

    public UILabel RewardBoxLayer;

    public GameObject MysteryLayer;

    public UILabel MysteryLayerCount;

    /// <summary>
    /// Tower reward popup: open and close triggers, the panel, an item template, a scroll view and
    /// a grid.
    /// </summary>
    public MVCEventTrigger TowerRewardBtn;

    public GameObject TowerReward;

    public MVCEventTrigger TowerRewardCloseBtn;

    public Transform TowerRewardItem;

    public UIScrollView TowerRewardScrollView;

    public UIGrid TowerRewardGrid;

    public MVCEventTrigger ChallengeBtn;

    public MVCEventTrigger ChallengeBtn2;

    public MVCEventTrigger ResetBtn;

    public MVCEventTrigger FinishBtn;

    public MVCEventTrigger SweepBtn;

    public MVCEventTrigger CancelSweepBtn;

    /// <summary>
    /// Mystery layer list: open and close triggers, the panel, an item template and a grid.
    /// </summary>
    public MVCEventTrigger MysteryLayerBtn;

    public Transform MysteryLayerPanel;

    public MVCEventTrigger MysteryLayerCloseBtn;

    public Transform MysteryLayerItem;

    public UIGrid MysteryLayerGrid;

    public MVCEventTrigger BuyMysteryBtn;

    public GameObject BuyMysteryPanel;

    public MVCEventTrigger BuyMysteryCloseBtn;

    public MVCEventTrigger RankingBtn;

    /// <summary>
    /// Sweep confirmation panel with confirm, cancel and close triggers and the maximum-layer
    /// label.
    /// </summary>
    public GameObject SweepPanel;

    public MVCEventTrigger SweepConfirmBtn;

    public MVCEventTrigger SweepCancelBten;

    public MVCEventTrigger SweepCloseBtn;

    public UILabel SweepMaxLayer;

    /// <summary>
    /// Reward result panel with an item template, a grid, and confirm and close triggers.
    /// </summary>
    public GameObject GetRwardPanel;

    public Transform GetRewardItem;

    public UIGrid GetRewardGrid;

    public MVCEventTrigger GetRewardConfirmBtn;

    public MVCEventTrigger GetRwardCloseBtn;

    public Transform ScrollBg;

    public Transform[] ScrollSprites;

    public Transform DestroySprite;

    public Transform InstantiateSprte;

    public Transform[] Points;

    public Transform InsPoint1;

    public Transform InsPoint2;

    public Transform PointPrefab;
}
