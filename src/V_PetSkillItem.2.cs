/*
 * M_PetSkillItem writes PlusData[0..3] and reads PetAtlas[3], so both arrays need four or more
 * entries.
 */
using UnityEngine;

public class V_PetSkillItem : MonoBehaviour {
	public Transform		TextT;
	public UISprite			SkillBg;
	public UILabel[]		PlusData;
	//	skill名
	public UILabel			SkillName;
	//	skill加成
	public UILabel			SkillLevel;
	//	图集
	public UIAtlas[]		PetAtlas;
	//	skillIcon
	public UISprite			SkillPic;

	//	打开技能加锁面板
	public MVCEventTrigger	PicClick;
}
