/*
 * Scene references for the hero detail panel, which other code fills in. It holds the portrait,
 * action buttons, star objects, section backgrounds, stat labels and the nation icon, and it has
 * no logic of its own. Each field must be assigned in the scene, or the code that sets it will
 * fail.
 */
using UnityEngine;

public class V_HeroInfo : MonoBehaviour
{
	public UITexture RoleIcon;
	public UISprite RoleIconBg;
	
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ReplaceBtn;
	public MVCEventTrigger AwakeBtn;
	public MVCEventTrigger ForwardBtn;
	public MVCEventTrigger StrengthBtn;
	public MVCEventTrigger ChangeSkillBtn;
	public MVCEventTrigger ConfirmBtn;
	
	//替换伙伴按钮
	public MVCEventTrigger ReplaceHuobanBtn;
	
	//下场按钮
	public MVCEventTrigger PutdownBtn;
	
	/// <summary>
	/// One object per star, switched on up to the hero's star count.
	/// </summary>
	public GameObject[] stars;
	
	/// <summary>
	/// Lays out the skill, bond, talent, awake and intro sections below each other.
	/// </summary>
	public UITable Table;
	
	public UISprite SkillBg;
	
	public UISprite JibanBg;
	
	public UISprite TalentBg;
	
	public UISprite AwakeBg;

	public UISprite IntroBg;

	public UILabel HeroName;
	
	public UILabel HeroQuality;
	
	public UILabel HeroLv;
	
	public UILabel StrengthLv;
	
	public UILabel NormalSkilIntro;
	
	public UILabel AngrySkilIntro;
	
	public UILabel HeroIntro;

	
	public UILabel Command;//统率
	
	public UILabel Force;//武力
	
	public UILabel Wisdom;//智力
	
	public UILabel Heath;
	
	public UILabel Attack;//攻击
	
	public UILabel Physicaldefense;
	
	public UILabel Magicaldefense;
	
	public UILabel Talent;
	
	public UILabel Jiban;
	
	//星级英雄精灵
	public GameObject StarHeroIconObj;
	
	//英雄国家图标
	public UISprite NationIcon;
}
