/*
 * Ranking label, icon template and grid filled by M_ContestRewardItem.
 */
using UnityEngine;

public class V_ContestRewardItem : ViewBase {
    public UILabel RankingNum;
    public Transform IconItem;
    public UIGrid Grid;

    public UILabel Ranking;
}
