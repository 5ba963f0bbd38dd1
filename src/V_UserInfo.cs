/*
 * Inspector-assigned widgets of the user detail panel. M_UserInfo writes the four time labels as
 * formatted countdowns, toggles ChangeNameObj and reads ChangeName.value as the new nickname.
 */
using UnityEngine;

public class V_UserInfo : MonoBehaviour {

    public MVCEventTrigger CloseBtn;

    /// <summary>
    /// M_UserInfo wires this to the same close handler as CloseBtn.
    /// </summary>
    public MVCEventTrigger ConfirmBtn;

    public UISprite Icon;

    public UISprite IconBg;

    public UILabel Name;

    public UILabel Level;

    public UILabel VipLevel;

    public UILabel Coin;

    public UILabel Gold;

    public UILabel HeroSoul;

    public UILabel JadeSoul;

    public UILabel Power;

    public UILabel Exp;

    public UILabel Physical;

    public UILabel Endurance;

    public UIProgressBar ExpProgress;

    public UILabel PhysicalNextTime;

    public UILabel PhysicalFullTime;

    public UILabel EnduranceNextTime;

    public UILabel EnduranceFullTime;

    public GameObject ChangeNameObj;

    public MVCEventTrigger OpenChangeNameBtn;

    public MVCEventTrigger CloseChangeNameBtn;

    public MVCEventTrigger ChangeNameBtn;

    public UIInput ChangeName;

}
