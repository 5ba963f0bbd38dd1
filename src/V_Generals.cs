/*
 * View holders for the hero list screen. TabButton groups a tab's button, background, label and
 * trigger. V_Generals exposes the tabs, action buttons, count label, the hero and fragment grids
 * with their scroll view, and the prefabs instantiated into them.
 */
using UnityEngine;


public class TabButton : MonoBehaviour
{
    public UIButton button;
    public UISprite bgSprite;
    public UILabel text;
    public MVCEventTrigger eventTrigger;
}

public class V_Generals : MonoBehaviour
{
    public MVCEventTrigger GeneralsBtn;
    public MVCEventTrigger GeneralsSoulBtn;
    public MVCEventTrigger EnLargeTeamBtn;
    public MVCEventTrigger SellBtn;
    public UILabel GeneralsNum;
    public GameObject ScrollNode;
    public TabButton[] TabBtn;
    public GameObject CarrySign;

    public UIGrid Grid;
    public UIGrid SoulGrid;

    public Transform GeneralsItem;
    public Transform SoulItem;
    public Transform TipsPanel;
    public Transform CombineReward;

    public UIScrollView Scroll;
}
