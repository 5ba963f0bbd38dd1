/*
 * View for one hero list row, holding the labels, stars, icon and buttons that M_GeneralsItem
 * fills and toggles by hero position.
 */
using UnityEngine;


public class V_GeneralsItem : MonoBehaviour
{
    public UILabel Lv;
    public UILabel Name;
    public UILabel ForwardLv;
    public UILabel Quanlity;
    public UISprite Profession;
    public UISprite QuanlityIcon;
    public GameObject[] Stars;
    public UISprite Icon;
    public GameObject OnStageLabelObj;
    public GameObject StrengthBtnObj;
    public GameObject FashionClothBtnObj;
    public MVCEventTrigger LvUpBtn;
    public MVCEventTrigger FashionClothBtn;
    public MVCEventTrigger StrengthBtn;
    public MVCEventTrigger IconBtn;
}
