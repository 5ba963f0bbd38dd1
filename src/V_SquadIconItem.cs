/*
 * Holds inspector-assigned references for one squad icon slot: its icon, add, hover, jiesuo and
 * xiaohuoban widgets.
 */
using UnityEngine;
public class V_SquadIconItem:MonoBehaviour {
    public GameObject AddObj;
    public GameObject HoverObj;
    public UISprite Icon;
    public UISprite IconBg;
    public MVCEventTrigger IconBtn;
    public MVCEventTrigger AddBtn;
    public MVCEventTrigger JiesuoBtn;
    public UISprite JiesuoIcon;
    public UILabel JiesuoLevel;
    public GameObject XiaohuobanObj;
    public MVCEventTrigger XiaohuobanBtn;
}
