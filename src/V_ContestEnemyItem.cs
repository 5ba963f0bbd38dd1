/*
 * Widgets of one revenge row; M_ContestEnemyItem needs four entries in Icons and IconBgs.
 */
using UnityEngine;

public class V_ContestEnemyItem : ViewBase {
    public UILabel Name;
    public UILabel Level;
    public UILabel Strength;
    public UISprite[] Icons;
    public UISprite[] IconBgs;
    public MVCEventTrigger RevengeBtn;
}
