/*
 * Holds references to the boss fight screen's widgets as public fields that Unity serializes,
 * grouped by panel: pre-fight info, the running fight, boss drops, the finish summary with player
 * stats, the ranking list and the exit prompt. It has no methods; it only exposes the widgets.
 */
using UnityEngine;

//boss战斗
public class V_BossFight : MonoBehaviour
{
    //----------------
    //prepare信息
    //----------------
    public Transform     PrepareTime;              //prepare开始界面
    public UILabel       NextMonsterLevel;         //boss等级
    public UILabel       BossName;                 //boss名字
    public UILabel       BossNameBottom;           //boss名字（同上）
    public UILabel       BossNameSmallOne;         //boss名字（左翅膀上）
    public UILabel       BossNameSmallTwo;         //boss名字（右翅膀下）
    public UILabel       LatestWinner;             //上次通关玩家名称
    public UILabel       BeforTime;                //战斗开始前倒计时
    public MVCEventTrigger LatestRang;             //上期战绩
    public UILabel       LatestBlood;              //上期战绩输出伤害
    public UILabel       StartTime;                //报名开始时间（点击跳开始报名界面）
    public MVCEventTrigger StartFight;             //开始挑战
    //----------------
    //fight信息
    //----------------
    public Transform    DuringFight;               //fight开始界面
    /// <summary>
    /// In the fight panel, MVCEventTrigger fields are the clickable buttons, UILabel fields hold
    /// the texts, and BossHpSprite shows the boss's remaining health.
    /// </summary>
    public MVCEventTrigger Return;                 //点此返回
    public UILabel       CampName;                 //军团名
    public UILabel       CampLevel;                //军团等级
    public UILabel       BossHp;                   //boss血量
    public UILabel       RemainTime;               //界面时间
    public UISprite      BossHpSprite;             //boss贴图（血量）

    /// <summary>
    /// Auto-challenge group: a countdown, coin and gold buttons to turn it on, a toggle with its
    /// own label, and the cost label with its button.
    /// </summary>
    public UILabel       CoinTime;                //自动挑战倒计时
    public MVCEventTrigger CoinBtn;                //开启自动攻击
    public MVCEventTrigger GoldBtn;                //元宝开启自动攻击
    public UILabel       FightCount;               //战斗次数
    public UILabel       FightScore;               //战绩
    public UILabel       FightAddition;            //加成
    public UILabel       NowRank;                  //目前排名
    public MVCEventTrigger FightAutoBtn;           //是否自动挑战
    public UILabel       FightAutoBtnText;         //是否自动挑战按钮text
    public UILabel       ReliveCost;               //开启自动挑战花的coin或gold数
    public MVCEventTrigger ReliveBtn;              //开启自动挑战按钮
    public MVCEventTrigger FightBtn;               //开始挑战/挑战结束按钮
    public UILabel       FightBtnText;            //开始挑战/挑战结束按钮

    //-------------
    //boss掉落
    //-------------
    public Transform    BossDrop;                  //boss掉落面板
    public Transform    BossDropParent;            //奖励父类 N个

    //-------------
    //完成挑战
    //-------------
    public Transform    FinishPanel;               //完成挑战面版
    /// <summary>
    /// Finish summary values for the player; FinishComfirm sends the battle report.
    /// </summary>
    public UILabel       FinishName;               //玩家名称
    public UILabel       FinishAttack;             //玩家伤害
    public UILabel       FinishRank;               //玩家排名
    public UILabel       FinishCoins;              //元宝奖励
    public UILabel       FinishPrestige;           //威名
    public MVCEventTrigger FinishComfirm;          //发送战报
    //玩家信息
    public UILabel       PlayerPower;              //战力
    public UILabel       PlayerCoins;              //金币
    public UILabel       PlayerGold;               //元宝
    //-------------
    //挑战排行榜
    //-------------
    public Transform    RankPanel;                 //挑战排行榜面板
    public MVCEventTrigger RankClose;              //界面close
    public Transform    BossFightRank;             //排行榜item
    public Transform    FightRankScroll;           //Scroll
    //---------------
    //完成挑战退出提示
    //---------------
    public Transform    ExitFight;                 //退出挑战面板
    public MVCEventTrigger ComfirmExit;            //确定退出
    public MVCEventTrigger CancleExit;             //放弃退出
    public MVCEventTrigger ExitClose;              //close退出
}
