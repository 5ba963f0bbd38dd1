/*
 * Editor-set references for one exchange panel: title, two buttons, cost and count labels, icon
 * prefab and the icons' parent.
 */
using UnityEngine;
public class V_LimitExchangeItem : MonoBehaviour
{
    public UILabel Title;
    public MVCEventTrigger RefreshBtn;
    public MVCEventTrigger ExchangeBtn;
    public UILabel RefreshCost;
    public Transform ItemT;
    public Transform ItemParent;
    public UILabel ExchangeTimes;
    public UILabel TotalTimes;
}
