/*
 * Widgets of one chat row, filled by M_ChatItem.setInfo; IconBtn opens the sender's info.
 */
using UnityEngine;

public class V_ChatItem : MonoBehaviour
{
    public MVCEventTrigger IconBtn;
    public UISprite Icon;
    public UISprite IconBg;
    public UISprite ContentBg;
    public UILabel Name;
    public UILabel Content;
    public UILabel Vip;
}
