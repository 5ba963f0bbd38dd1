using UnityEngine;

/// <summary>
/// Holds the skill lock panel's return and confirm triggers, with parallel arrays for each skill
/// slot's type, icon and select trigger.
/// </summary>
public class V_PetSkillLock : MonoBehaviour {
	
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger ConfirmBtn;

	public UISprite[] SkillType;
	public UITexture[] SkillIcon;
	public MVCEventTrigger[] SkillSelect;
}
