using UnityEngine;

/// <summary>
/// Widgets for the limited-time hero screen; array sizes must match what M_LimitHero indexes into.
/// </summary>
public class V_LimitHero : ViewBase {
    public UILabel StartTime;//活动开始时间
    public UILabel RemainTime;//活动剩余时间
    public UILabel FreeTime;//免费领取剩余时间
    public MVCEventTrigger OpenInstructionBtn;//打开说明面板按钮
    public MVCEventTrigger CloseInstructionBtn;//关闭说明面板按钮
    public MVCEventTrigger SureInstructionBtn;//确定关闭说明面板按钮
    public GameObject InstructionPanel;//说明面板

    /// <summary>
    /// Order matters: 0 is rank, 1 is score, 2 is gold.
    /// </summary>
    public UILabel[] MyInfos;//我的排名，我的积分，我的钻
    public Transform RankItem;//榜单item
    public UIScrollView RankScrollView;
    public UIGrid RankGrid;//排行榜列表grid
    public UILabel[] Rank;//奖励名次
    public UILabel[] RankRewards;//奖励内容
    public UILabel GetFiveStarts;//额外奖励

    public Transform HeroTexture;//精灵图片
    public MVCEventTrigger PreviousBtn;//上一个按钮
    public MVCEventTrigger NextBtn;//下一个按钮
    public Transform Hero;
    public UILabel heroName;//精灵名字
    /// <summary>
    /// At least 5 entries, because showStars toggles indices 0 to 4.
    /// </summary>
    public UISprite[] heroStarts;//精灵星数
    public MVCEventTrigger PreviewHeroBtn;//预览精灵

    public MVCEventTrigger FreeGetBtn;//免费领取按钮
    public MVCEventTrigger GoldGetBtn;//钻石领取按钮

    public Transform rewardMC;//完成阶段性任务奖励窗口
}
