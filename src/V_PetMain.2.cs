/*
 * Holds the Inspector-assigned references for the pet main screen. It covers the bottom buttons
 * that switch between the basic, eat, feed, learn-skill and avatar panels, along with each panel's
 * return and execute triggers. It also holds the pet carousel with its empty-slot, add and
 * page-unlock arrays, the top user and pet labels, and the star containers. The rest serves the
 * food and pet lists, the detail preview, and the skill-learning and level-up readouts. Nothing is
 * filled here; every field is assigned in the scene.
 */
using UnityEngine;

public class V_PetMain : MonoBehaviour {
	//	Exp按钮
	public MVCEventTrigger	EatBtn;
	//	Feed按钮
	public MVCEventTrigger	FeedBtn;
	//	LearnSkill按钮
	public MVCEventTrigger	LearnSkillBtn;
	//	默认不显示PetBag
	public MVCEventTrigger	PetBagBtn;
	//	Avator
	public MVCEventTrigger	AvatorBtn;

	//	底部	按钮Panel
	public Transform		BottomT;
	//	各种功能面板
	public Transform		BasicT;
	public Transform		EatT;
	public Transform		feedT;
	public Transform		LearnSkillT;
	public Transform		AvatorT;

	//	关闭头像
	public MVCEventTrigger	CloseAvator;
	//	喂食阶段
	public MVCEventTrigger	EatReturnBtn;
	public MVCEventTrigger	EatExecuteBtn;
	//	喂食阶段
	public MVCEventTrigger	FeedReturnBtn;
	public MVCEventTrigger	OneKeyFeedBtn;
	//	技能学习阶段
	public MVCEventTrigger	SkillReturnBtn;
	public MVCEventTrigger	ResettingBtn;
	public MVCEventTrigger	LearnExecuteBtn;

	//	背景与宠物
	public Transform[]		NullPetsT;
	public Transform[]		PetbgsT;
	//	添加宠物提示
	public Transform		NullPetDesT;
	//	当前有可以使用的宠物
	public Transform		PetAvaliableT;
	//	获取中心的Item
	public UICenterOnChild	CenterOnChild;
	//	添加宠物按钮
	public MVCEventTrigger[] AddPets;
	//	顶部信息栏
	public UILabel			PetName;
	public UILabel			PetFightPoint;
	public UILabel			PetLevel;
	//	上阵宠物数量
	public UILabel			UplinePetCount;
	//	出战按钮
	public MVCEventTrigger	GoFightBtn;
	public Transform		GoFightT;
	public Transform		AlreadyFightT;
	//	宠物星星
	public Transform		ThreeStarT;
	public Transform		FourStarT;
	public Transform		FiveStarT;
	public Transform		StarsT;
	//	添加喂食宠物
	public MVCEventTrigger	AddSacrifctBtn;
	public UISprite			SacrificePetPic;
	public Transform		PlusIconT;
	//	食物列表
	public UIGrid			FoodsGrid;
	public Transform		FoodsItem;
	//	关闭喂食之后的处理
	public UIGrid			AllPetListGrid;
	public Transform		PetItem;
	//	宠物头像预览
	public Transform		PetDetailT;
	//	宠物详细信息
	public UILabel			PetDetailName;
	public UILabel			PetDetailDes;
	public UILabel			PetDetailGotMethod;
	public UISprite			PetDetailPic;
	public UISprite			PetDetailBg;
	public MVCEventTrigger	PetDetailCloseBtn;
	//	技能学习
	public UILabel			MaxSkillNum;
	//	每个技能最大可学习等级
	public UILabel			EachSkillMaxLevel;
	//	获取的技能点
	public UILabel			CurrentSkillPoint;
	public UIGrid			SkillListGrid;
	public Transform		SkillItemT;
	//	重置Btn
	public Transform		ResetBtnT;
	public Transform		ResetGrayBtnT;

	//	顶部用户信息
	public UILabel			UserFightPoint;
	public UILabel			Copper;
	public UILabel			Coin;
	//	选中宠物面板
	public UIAtlas[]		Atlas;
	public UISprite			SelectedPetBg;
	public Transform[]		Positions;
	//	出战提示
	public Transform		GoFightPlusT;
	//	吞噬获取的技能点
	public UILabel			EatSkillPoint;
	/// <summary>
	/// Paired with EatSkillPoint on the eat result.
	/// </summary>
	public UILabel[]		PlusTypeAndValues;
	//	吞噬升级提示窗口
	public UILabel			PetLevelupLevel;
	public UISlider			PetExpPercentValue;
	public UILabel			PetExpPercentText;
	//	食物表-滚动条
	public UIScrollView		FoodsScrollView;
	//	TipsPanel
	public Transform		TipsPanelT;

	//	宠物页开启
	public Transform[]		PageOpensT;
	public UIGrid			PetPageGrid;
	public Transform		PetPageNullT;
	public MVCEventTrigger[] Unlocks;
}
