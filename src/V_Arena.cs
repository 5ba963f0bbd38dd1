/*
 * Holds the arena screen's scene references for M_Arena: purse labels, tab buttons with their
 * sprites and labels, the shared scroll grid with row and popup prefabs, and the lucky-ranking
 * panel.
 */
using UnityEngine;

public class V_Arena : MonoBehaviour {

	public UILabel Power;
	public UILabel Copper;
	public UILabel Gold;
	public MVCEventTrigger BackBtn;
	public MVCEventTrigger[] TabBtns;
	public UISprite[] TabSprites;
	public UILabel[] TabLabels;
	public UILabel Ranking;
	public UILabel Prestige;
	public UILabel CountDown;
	public UILabel ExchangePrestige;
	public MVCEventTrigger LuckyRankBtn;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	public Transform ArenaItem;
	
	public Transform ExchangeItem;
	
	public GameObject Des;
	public Transform ExchangeProp;
	
	public GameObject LuckyRankObj;
	public MVCEventTrigger LuckyRankCloseBtn;
	/// <summary>
	/// Php_28_1's blanking loops index these Last* and Now* arrays up to slot 9.
	/// </summary>
	public UILabel[] LastRanking;
	public UILabel[] LastRankName;
	public UILabel[] LastRankReward;
	public UILabel[] NowRanking;
	public UILabel[] NowRankReward;
}
