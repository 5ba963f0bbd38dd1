/*
 * Preview window references: a close trigger and a card template cloned into SkillGrid.
 */
using UnityEngine;

public class V_PetSkillPreview : MonoBehaviour {
	public MVCEventTrigger	CloseBtn;
	public Transform		SkillItemT;
	public UIGrid			SkillGrid;
}
