/*
 * Holds the Inspector-assigned references for the pet detail panel: its action triggers, name and
 * level labels, three star-rank containers, portrait texture, talent-counter sprites with their
 * labels in two- and three-item groups, and the special and normal skill grids with their card
 * template.
 */
using UnityEngine;

public class V_PetDetailInfo : MonoBehaviour {
	//	关闭按钮
	public MVCEventTrigger	CloseBtn;
	//	宠物名字
	public UILabel			PetName;
	//	宠物等级
	public UILabel			PetLevel;
	//	星级
	public Transform		ThreeStarT;
	public Transform		FourStarT;
	public Transform		FiveStarT;
	//	切换宠物
	public MVCEventTrigger	ChangePetBtn;
	//	卸下宠物
	public MVCEventTrigger	UnloadBtn;
	//	技能预览
	public MVCEventTrigger	SkillPreviewBtn;

	//	宠物立绘
	public UITexture		PetTexture;
	//	展示-特殊技能
	public Transform		SpeciallSkillT;
	//	天赋克制
	public Transform		TwoTalentSkillT;
	public Transform		ThreeTalentSkillT;
	//	天赋克制标识
	public UISprite[]		TwoPic;
	/// <summary>
	/// Each Pic array is paired with the Word array of the same group.
	/// </summary>
	public UILabel[]		TwoWord;
	public UISprite[]		ThreePic;
	public UILabel[]		ThreeWord;
	//	spical技能表格
	public UIGrid			SkillGrid;
	public Transform		SkillItemT;
	//	正常技能
	public Transform		NormalSkillT;
	public Transform		NormalSkillT2;
	public UIGrid			SkillGrid2;
}
