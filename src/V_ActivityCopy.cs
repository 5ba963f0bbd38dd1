using UnityEngine;

/// <summary>
/// Activity copies in fixed slots, each with its attempts left today.
/// </summary>
public class V_ActivityCopy : MonoBehaviour {
	public MVCEventTrigger[] CopyBtns;
	public UILabel[] CopyNames;
	public UILabel[] RemainNums;
}
