/*
 * View for the advancement screen. M_GeneralsAdvanced uses index 0 of paired arrays such as Icon,
 * Name and Hp for the current hero and index 1 for the next level. Items, ItemNums, ItemIcons and
 * ItemIconBgs are parallel requirement slots filled in order, with the icon atlas switched between
 * ItemIconAtlas and HeroIconAtlas.
 */
using UnityEngine;


public class V_GeneralsAdvanced : MonoBehaviour
{
    public UITexture[] Icon;
    public UISprite[] IconBg;
    public UILabel[] Name;
    public UILabel[] Level;
    public UILabel[] Hp;
    public UILabel[] Attack;
    public UILabel[] Def;
    public UILabel[] MDef;
    public UILabel[] ForwardLevel;
    public UILabel[] QuatityLevel;
    public UILabel CostMoney;
    public UISprite[] Item;
    public UILabel[] ItemNum;
    public GameObject[] LStars;
    public GameObject[] RStars;
    public GameObject RightPart;
    public GameObject[] Items;
    public UILabel[] ItemNums;
    public UISprite[] ItemIcons;
    public UISprite[] ItemIconBgs;
    public UISprite[] NationIcons;
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger AdvancedBtn;
    public MVCEventTrigger SelectHeroBtn;
    public UIAtlas ItemIconAtlas;
    public UIAtlas HeroIconAtlas;
    public Transform AdvanceSuccessPanel;
    public Transform zhuangchangMC;
    public GameObject RightBody;
    public GameObject ToTop;
    public UISprite[] SeniorHeroBg;
    public UISprite[] LowHeroBg;
}
