/*
 * Inspector-assigned widgets of the player summary. M_PeopleInfo fills the labels, wires BgClick
 * and OnlineRewardBtn, and toggles OnlinerewardRed and the colour of LeftTime.
 */
using UnityEngine;

public class V_PeopleInfo : MonoBehaviour {

    public UISprite Icon;

    public UILabel Name;

    public UILabel Level;

    public UILabel VipLevel;

    public UILabel Coin;
    
    public UILabel Gold;

    public UILabel Power;

    public UILabel Exp;

    public UILabel Physical;

    public UILabel Endurance;

    public UIProgressBar ExpProgress;

    public MVCEventTrigger BgClick;

    public MVCEventTrigger OnlineRewardBtn;

    public UILabel LeftTime;

    public GameObject OnlinerewardRed;
}
