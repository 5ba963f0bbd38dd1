/*
 * Holds inspector-assigned references to the squad screen's widgets: buttons, hero detail labels,
 * star objects, equipment and soul slots, the role icon scroll view and its grid, the jiban icons
 * and text, and the property, main and fetter panels. It has no behaviour of its own.
 */
using UnityEngine;
public class V_Squad:MonoBehaviour {
    public MVCEventTrigger DoubtfulBtn;
    public MVCEventTrigger ZenSoulBtn;
    public MVCEventTrigger FetterBtn;
    public MVCEventTrigger HeroInfoBtn;
    public MVCEventTrigger OneKeyEquipBtn;
    /// <summary>
    /// Array lengths come from the inspector, so code that indexes BasePropertys, Equips, Souls or
    /// the icon arrays must stay within what was assigned.
    /// </summary>
    public UILabel[] BasePropertys;
    public UILabel HeroName;
    public UILabel HeroLevel;
    public UILabel HeroStrengthenLv;
    public UILabel QualityValue;
    public UILabel HeroIntro;
    public Transform IconGroup;
    public Transform IconCopyObj;
    public GameObject[] stars;
    public EquipInfo[] Equips;
    public SoulInfo[] Souls;
    public Transform TipsPanel;
    public UITexture[] RoleIcons;
    public UIScrollView RoleIconScroll;
    public UIGrid Grid;
    public Transform PropertyPanel;
    public Transform MainPanel;
    public Transform FetterPanel;
    public UICenterOnChild CenterChild;
    public UIGrid StarGrid;
    public UISprite[] SeniorHeroBg;
    public UISprite[] LowHeroBg;
    public JibanIconItem[] JibanIconsL;
    public JibanIconItem[] JibanIconsR;
    public UITable JibanTextTable;
    public Transform JibanTextItem;
    public Transform JibanNameItem;
    public Transform SquadJibanBg;
    public UILabel OtherUserName;
    public Transform EquipT;
    public Transform FightSoulT;
    public UILabel SoulOrEquip;
    public UISprite SoulOrEquipPic;
    public UILabel Power;
    public UILabel Coin;
    public UILabel Gold;
    public MVCEventTrigger TestBtn;
}
