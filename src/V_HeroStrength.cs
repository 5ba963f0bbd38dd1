/*
 * Holds the hero strengthening screen's widget references and plays its strengthening animations.
 * When flag is true at Awake, the card and jianghun buttons are bound. A click starts either the
 * soul or the card animation, and after a delay set in the inspector SuccessAnimation spawns the
 * success effect. animationBoo acts as a lock from the start of an animation until the success
 * effect appears, so clicks in between are ignored.
 */
using UnityEngine;
public class V_HeroStrength:MonoBehaviour {
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger AddAutoBtn;
    public MVCEventTrigger CardStrengthBtn;
    public MVCEventTrigger JianghunStrengthBtn;
    public MVCEventTrigger JianghunFiveStrengthBtn;
    public GameObject[] Stars;
    public UITexture HeroIcon;
    public UISprite HeroIconBg;
    public GameObject CardStrengthObj;
    public GameObject JiangHunStrengthObj;
    public UISprite[] AddHeroIcons;
    public MVCEventTrigger[] CardAddHeroBtn;
    public MVCEventTrigger[] CardHeroIconBtn;
    public UISprite[] CardHeroIconBg;
    public MVCEventTrigger JianghunBtn;
    public MVCEventTrigger CardBtn;
    public UILabel StrenghtLv;
    public UILabel NewStrengthLv;
    public UILabel Hp;
    public UILabel Act;
    public UILabel PhDef;
    public UILabel MagDef;
    public UISprite CurStrengthenBar;
    public UISprite StrengthAfterBar;
    public GameObject StarHeroIconObj;
    public UISprite NationIcon;
    public UILabel CurHeroSoul;
    public UILabel NextNeedSoul;
    public UILabel CostCoin;
    public UILabel GetExp;
    public UILabel NextLv;
    public UILabel CardCostCoin;
    public UILabel CardGetExp;
    public Transform CardAnimator;
    public Transform SoulAnimator;
    public Transform SuccessAnimator;
    public float CardTimeInvoke;
    public float SoulTimeInvoke;
    public Transform RoleIconObj;
    public Transform SuccessPanleObj;
    public UILabel Power;
    public UILabel Coin;
    public UILabel Gold;
    /// <summary>
    /// flag must already be true when Awake runs, normally set in the inspector, or no button gets
    /// bound.
    /// </summary>
    public bool flag=false;
    private bool animationBoo=false;
    void Awake()
    {
        if(!flag)
        {
            return;
        }
        CardStrengthBtn.onClick.Add(new EventDelegate(this, "on_cardStrength_click", new EventData(this, null)));
        // Both jianghun buttons share one handler and differ only in the "1" or "5" given here.
        JianghunStrengthBtn.onClick.Add(new EventDelegate(this, "on_jianghunStrength_click", new EventData(this, "1")));
        JianghunFiveStrengthBtn.onClick.Add(new EventDelegate(this, "on_jianghunStrength_click", new EventData(this, "5")));
    }
    void on_jianghunStrength_click(EventData e)
    {
        if(animationBoo)
        {
            return;
        }
        // Values other than "1" and "5" do nothing; both cases end in the same soul animation.
        switch(e.Name)
        {
            case "1":
                strength(1);
                break;
            case "5":
                strength(5);
                break;
        }
    }

    void on_cardStrength_click()
    {

        StrengthSuccessAnimation(false);
    }
    private void strength(int auto)
    {
        StrengthSuccessAnimation(true);
    }
/// <summary>
/// The parameter flag hides the field of the same name. true plays the soul animation under
/// RoleIconObj; false plays the card animation under this object.
/// </summary>
private void StrengthSuccessAnimation(bool flag)
{
    if(animationBoo)
    {
        return;
    }
    animationBoo=true;
    Transform animatorobj;
    if(flag)
    {
        animatorobj=Instantiate(SoulAnimator) as Transform;
        animatorobj.parent=RoleIconObj;
        StrengthAnimation sa=animatorobj.GetComponent<StrengthAnimation>();
        sa.init(false);
        animatorobj.localPosition=Vector3.zero;
        animatorobj.localScale=Vector3.one;
        // Invoke calls SuccessAnimation by name after the delay; renaming that method stops the
        // call and leaves animationBoo set.
        Invoke("SuccessAnimation",SoulTimeInvoke);
    }else
    {
        animatorobj=Instantiate(CardAnimator) as Transform;
        animatorobj.parent=transform;
        StrengthCombineAnimation sc=animatorobj.GetComponent<StrengthCombineAnimation>();
        animatorobj.localPosition=Vector3.zero;
        animatorobj.localScale=Vector3.one;
        // In this branch flag is false, so init always receives 2.
        sc.init(flag?1:2);
        Invoke("SuccessAnimation",CardTimeInvoke);
    }
}
private void SuccessAnimation()
{
    Transform animatorobj=Instantiate(SuccessAnimator) as Transform;
    animatorobj.parent=SuccessPanleObj;
    animatorobj.localPosition=Vector3.zero;
    animatorobj.localScale=Vector3.one;
    EquipStrengthSuccess es=animatorobj.GetComponent<EquipStrengthSuccess>();
    es.init(1,false);
    // Releasing the lock here, rather than when the animation starts, is what blocks repeated
    // clicks until the success effect shows.
    animationBoo=false;
}
}
