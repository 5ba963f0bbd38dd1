/*
 * Widgets of the VIP welfare panel; M_VIPWelfare hides buyBtn at VIP 12 and resets UIScrollView
 * and Grid before it rebuilds the rows.
 */
using UnityEngine;

public class V_VIPWelfare : MonoBehaviour {

    public MVCEventTrigger buyBtn;

    public MVCEventTrigger closeBtn;

    public UILabel curVipLV;

    public UILabel curTotalRechage;

    public UILabel NextVipLV;

    public UILabel NeedDesc;

    public UILabel toNextGold;

    public GameObject ScrollView;

    public UIGrid Grid;

    public UIScrollView UIScrollView;
}
