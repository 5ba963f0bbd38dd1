/*
 * Editor-set references for the exchange screen: item grid and panel prefab, period and countdown
 * labels, and the reward preview with its buttons, grids, icon prefab, resizable rects and scroll
 * view.
 */
using UnityEngine;
public class V_LimitExchange : MonoBehaviour
{
    public UIGrid ItemGrid;
    public Transform ItemT;
    public UILabel ActivityPeriod;
    public UILabel EndLeftTime;
    
    public Transform RewardPreview;
    public MVCEventTrigger ClosePreviewBtn;
    public MVCEventTrigger PreviewBtn;
    public UIGrid HerosoulGrid;
    public UIGrid TreasureGrid;
    public Transform PreviewItemT;
    
    public UIRect TreasureRect;
    public UIRect HerosoulRect;
    
    public UIScrollView ListScrollView;
}
