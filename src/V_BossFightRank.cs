/*
 * Widget references for one row of the boss challenge ranking: rank, level, name, legion, damage
 * dealt, and a button to view the player's info.
 */
using UnityEngine;

//挑战排行榜信息
public class V_BossFightRank : MonoBehaviour
{
    public UILabel       RankNum;                   //排名名次
    public UILabel       PlayerLv;                  //玩家等级
    public UILabel       PlayerName;                //玩家名称
    public UILabel       CampName;                  //玩家军团名
    public UILabel       KillBlood;                 //玩家输出伤害
    public MVCEventTrigger CheckInfo;               //查看玩家信息
}
