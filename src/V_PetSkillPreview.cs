using UnityEngine;

/// <summary>
/// Holds the skill preview panel's hide, open and return triggers, its preview transform, and
/// parallel arrays per skill: transform, icon, name, level and button.
/// </summary>
public class V_PetSkillPreview : MonoBehaviour {
	
	public MVCEventTrigger Hide;
	public MVCEventTrigger SkillPreviewBtn;
	public MVCEventTrigger Return;

	public Transform Preview;

	public Transform[] Skill;
	public UITexture[] SkillIcon;
	public UILabel[] SkillName;
	public UILabel[] SkillLevel;
	public MVCEventTrigger[] SkillBtn;
	public MVCEventTrigger PreviewReturn;
}
