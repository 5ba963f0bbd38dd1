/*
 * Holds the contest screen's widgets for M_Contest to drive. M_Contest indexes SwitchBtn with two
 * entries, PlayerFightingBtn and UserInfo with three, and NickName, ScoreLevel and PlayerIcon by
 * opponent slot.
 */
using UnityEngine;

public class V_Contest : ViewBase
{
	public UILabel Score;
	public UILabel Endurance;
	public UILabel Ranking;
	public UILabel CoolTime;

	public MVCEventTrigger ReturnBtn;

	public UILabel[] UserInfo;

	public MVCEventTrigger[] SwitchBtn;
	public UILabel[] SwitchText;

	public GameObject EnemyPanel;

	public MVCEventTrigger RefreshBtn;
	public MVCEventTrigger[] PlayerFightingBtn;

	public UILabel FreeChalengeTimes;
	public UILabel BuyChalengeTimes;

	public Transform TipPanel;
	//Revenge
	public Transform EnemyItem;
	public UIScrollView EnemyScrollView;
	public UIGrid EnemyGrid;

	//Reward Panel
	public MVCEventTrigger RewardOpenBtn;
	public GameObject RewardPanel;
	public MVCEventTrigger RewardCloseBtn;
	public Transform RewardItem;
	public UIScrollView RewardScrollView;
	public UIGrid RewardGrid;

	public MVCEventTrigger OpenRankingBtn;

	public UILabel[] NickName;
	public UILabel[] ScoreLevel;
	public UITexture[] PlayerIcon;

	public UITexture[] PlayerBg;
}
