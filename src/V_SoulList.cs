using UnityEngine;

/// <summary>
/// Fight soul list popup.
/// </summary>
public class V_SoulList : MonoBehaviour {
	public MVCEventTrigger ReturnBtn;
	public UIGrid SoulListGrid;
	public Transform SoulItemT;
}
