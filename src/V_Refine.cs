/*
 * Inspector references for the refine and reborn screen: tabs, icon slots, type buttons, costs and
 * five atlases. There are no methods, so these fields hold only references and no state of their
 * own.
 */
using UnityEngine;

/// <summary>
/// Refine (and reborn) screen.
/// </summary>
public class V_Refine : MonoBehaviour {
	/// <summary>
	/// The sized initializers (2, 5, 4, 4) set lengths only for a newly added component, and the
	/// prefab's saved arrays override them. The unsized arrays beside them get their lengths only
	/// from the prefab.
	/// </summary>
	public MVCEventTrigger[] TabBtns = new MVCEventTrigger[2];
	public MVCEventTrigger[] ExplainCloseBtns;
	public GameObject[] ExplainObjs;
	public UILabel[] TabLabels;
	public UISprite[] TabSprites;
	public GameObject[] TabObjs;
	public MVCEventTrigger[] IconBtns = new MVCEventTrigger[5];
	public GameObject[] IconObjs;
	public GameObject[] IconAddObjs;
	public UISprite[] IconSprites;
	public UISprite[] IconBgSprites;
	public UILabel[] IconLabels;
	public MVCEventTrigger[] TypeAddBtns = new MVCEventTrigger[4];
	public UILabel[] TypeLabels = new UILabel[4];
	public MVCEventTrigger IntroBtn;
	public MVCEventTrigger MysticShopBtn;
	public MVCEventTrigger RefineBtn;
	public MVCEventTrigger RebornBtn;
	public MVCEventTrigger RebornAddBtn;
	public UILabel Copper;
	public UILabel Gold;
	public UILabel Power;
	public UILabel RebornCost;
	public UILabel RebornName;
	public GameObject EffectObj;
	public GameObject RebornAddObj;
	public GameObject RebornIconObj;
	public Transform RewardMC;
	public UIAtlas HeroAtlas;
	public UIAtlas HeroBgAtlas;
	public UIAtlas GoodAtlas;
	public UIAtlas EquipAtlas;
	public UIAtlas EquipBgAtlas;
	public UISprite RebornIcon;
	public UISprite RebornIconBg;
}
