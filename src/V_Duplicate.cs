using UnityEngine;

/// <summary>
/// Copies screen, two prefabs: "V_Duplicate" holds the normal tab, "V_DuplicateOther" the elite and
/// activity tabs with their tab buttons.
/// </summary>
public class V_Duplicate : MonoBehaviour {
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger EliteTabBtn;
	public MVCEventTrigger ActivityTabBtn;
	public GameObject NormalCopy;		//普通副本
	public GameObject EliteCopy;		//精英副本
	public GameObject ActivityCopy;		//活动副本
	public UILabel Physical;			//体力
}
