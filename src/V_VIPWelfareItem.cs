/*
 * Widgets of one VIP gift row; M_VIPWelfareItem indexes the three Material arrays from 0 to 3, so
 * each needs at least four entries.
 */
using UnityEngine;

public class V_VIPWelfareItem : MonoBehaviour {

    public UILabel TotalRecharge;

    public UILabel BagName;

    public UILabel IconNum;

    public UISprite Icon;

    public UISprite IconBg;

    public UISprite mark;

    public UILabel curTotalRechage;

    public UILabel rewardDesc;

    public UILabel[] MaterialNumlist;

    public UISprite[] MaterialIconlist;

    public UISprite[] MaterialIconbglist;

    public UILabel NeedRecharge;

    /// <summary>
    /// Gets its click handler only after a 0.2 second delay and is deactivated once a purchase is
    /// sent.
    /// </summary>
    public MVCEventTrigger buyButton;

}
