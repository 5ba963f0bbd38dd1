using UnityEngine;

/// <summary>
/// Holds one skill entry's icon, name, level, quality labels and mask transform.
/// </summary>
public class V_PetSkillItem : MonoBehaviour {

	public UITexture Icon;
	public UILabel Name;
	public UILabel Level;
	public UILabel Quality;
	public Transform Mask;
}
