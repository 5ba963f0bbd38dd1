/*
 * Lock panel references. M_PetSkillLock writes Des[0..3], so Des needs four labels, and DesThreeT
 * is toggled for the second bonus.
 */
using UnityEngine;

public class V_PetSkillLock : MonoBehaviour {
	public MVCEventTrigger	CloseBtn;
	public MVCEventTrigger	CancelBtn;
	public MVCEventTrigger	LockBtn;

	//	技能内容
	public UILabel			SkillLevel;
	public UISprite			SkillPic;
	public UISprite			SkillBg;
	public UILabel			SkillDesLevel;
	public Transform		DesThreeT;
	public UILabel[]		Des;
	public UILabel			SkillName;
	//	锁
	public UILabel			LockOrUnlock;
}
