/*
 * Holds the widgets of the pet detail screen. There are action triggers for use, store, forage,
 * the view toggles, level-up, reclassify, protection and editing. There are also tweens, the
 * control panel, experience bars before and after, name and description fields, stat labels,
 * equipment grids, stack lists for pets and skills, and sub-panels.
 */
using UnityEngine;

public class V_PetDetailInfo : MonoBehaviour {

	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger UseBtn;
	public MVCEventTrigger PutAwayBtn;
	public MVCEventTrigger PetForageBtn;
	public MVCEventTrigger SkillViewBtn;
	public MVCEventTrigger BodyViewBtn;
	public MVCEventTrigger UplevelBtn;
	public MVCEventTrigger UplevelOneClickBtn;
	public MVCEventTrigger ReclassifyBtn;
	public MVCEventTrigger ReclassifyOneClickBtn;
	public MVCEventTrigger BodyProtectBtn;
	public MVCEventTrigger SkillProtectBtn;
	public MVCEventTrigger EditPetBtn;
	public MVCEventTrigger EditPetDespBtn;

	/// <summary>
	/// Three scale tweens: the pet, its effect, and the captured state.
	/// </summary>
	public TweenScale PetAction;
	public TweenScale PetEffAction;
	public TweenScale PetCapturedAction;
	
	//控制面板
	public Transform DragBarT;
	public UIScrollView ControlPanelScrollView;
	public Transform ControlPanelT;
	public Transform ControlPanelInnerT;
	
	//关闭控制面板
	public Transform CloseControlBoardT;
	public UIPanel ControlBoardPanel;
	
	//经验条设置
	public UISlider ExpSlider;
	public UILabel  ExpProgress;
	public UILabel  NowLevel;
	public UILabel  ExpPercent;

	/// <summary>
	/// The need, use and after labels each pair an amount with a percent label.
	/// </summary>
	public UILabel NeedExp;
	public UILabel NeedPercent;

	public UILabel UseExp;
	public UILabel UsePercent;

	public UILabel Percent;

	public UILabel  AfterLevel;
	public UILabel AfterPercent;

	public UISlider AfterExpSlider;
	public UILabel AfterExpProgress;

	
	public UILabel Quality;
	public UILabel Name;
	/// <summary>
	/// NameLengthLimit is a GameObject, not a label, unlike the neighboring name fields.
	/// </summary>
	public GameObject NameLengthLimit;
	public UILabel Token;
	public UILabel NameViewT;
	public UILabel Desp;
	
	//数值
	public UILabel Strength;
	public UILabel HP;
	public UILabel MagicType;
	public UILabel Cooper;
	public UILabel Gold;
	public UILabel NextCoopergold;
	public MVCEventTrigger PetCardDetail;

	//Status
	public UILabel Star;
	public UILabel Level;
	public UILabel Fans;
	public UILabel Natur;

	public UILabel MaxFood;
	
	/// <summary>
	/// ProductType and AddValue are parallel label arrays; BattleField is a separate array.
	/// </summary>
	public UILabel[] ProductType;
	public UILabel[] AddValue;
	
	public UILabel[] BattleField;

	public UILabel FoodPercentage;
	
	//装备
	public UISprite BodyType;
	public Transform BodyItemT;
	public UIGrid BodyIconGrid;
	
	public UISprite SkillType;
	public Transform SkillItemT;
	public UIGrid SkillIconGrid;
	
	/// <summary>
	/// One-click and no-one-click transforms exist for both the pet and the skill side.
	/// </summary>
	public Transform OneClickPet;
	public Transform OneClickSkill;
	public Transform NoOneClickPet;
	public Transform NoOneClickSkill;
	
	/// <summary>
	/// Description, attribute detail and the two reclassify panels are separate transforms.
	/// </summary>
	public Transform PanelPetDesp;
	public Transform PanelPetAttributeDetail;
	public Transform PanelReclassifyPet;
	public Transform PanelReclassifySkill;
	
	//宠物栈列表
	public UIGrid PetCommonStackGrid;
	public Transform PetCommonStackT;
	
	public UIGrid PetAdvancedStackGrid;
	public Transform PetAdvancedStackT;
	
	public UIGrid PetReclassifyStackGrid;
	public Transform PetReclassifyStackT;
	
	
	public UIGrid SkillCommonStackGrid;
	public Transform SkillCommonStackT;
	
	public UIGrid SkillAdvancedStackGrid;
	public Transform SkillAdvancedStackT;
	
	public UIGrid SkillReclassifyStackGrid;
	public Transform SkillReclassifyStackT;

	public Transform CapturedPanel;
	public Transform FeedPanel;
	
	/// <summary>
	/// Separate UIPanel references for the pet list and the skill list.
	/// </summary>
	public UIPanel PetListPanelG;
	public UIPanel SkillListPanelG;
	

	
}
