using UnityEngine;

/// <summary>
/// Shared list cell. Its separate child roots for selection, feeding, pet info and skill books let
/// one prefab serve several lists. CompleteT and UncompleteT mark the skill-learning state.
/// </summary>
public class V_PetItem : MonoBehaviour {
	//	宠物等级
	public UILabel			PetLevel;
	//	宠物名字
	public UILabel			PetName;
	//	星级
	public Transform[]		Stars;
	//	SkillPoint
	public UILabel			SkillPoint;
	//	Quality
	public UILabel			Quality;
	//	战斗力
	public UILabel			BattlePoint;
	//	宠物头像
	public UISprite			PetPic;
	//	选中按钮
	public MVCEventTrigger	SelectBtn;
	//	缩略图按钮
	public MVCEventTrigger	IconBtn;
	//	勾
	public Transform		GouT;
	//	选中
	public Transform		SelectT;
	//	选中状态父节点
	public Transform		SelectStateT;

	//	选中宠物按钮
	public MVCEventTrigger	ChooseBtn;

	//	喂食状态父节点
	public Transform		FeedStateT;
	//	喂食宠物按钮
	public MVCEventTrigger	FeedBtn;
	//	技能学习
	public MVCEventTrigger	LearnSkillBtn;
	//	宠物信息Panel
	public Transform		PetInfoT;
	//	技能学习Panel
	public Transform		PatchT;
	//	Label技能书数量
	public UILabel			PatchNum;
	//	Bg背景框
	public UISprite			PetBg;
	//	技能学习完成标志
	public Transform		CompleteT;
	//	技能学习未完成标志
	public Transform		UncompleteT;
	//	碎片合成按钮
	public MVCEventTrigger	CombineBtn;
}
