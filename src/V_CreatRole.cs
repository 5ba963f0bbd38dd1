using UnityEngine;

/// <summary>
/// Role creation: name input and gender choice.
/// </summary>
public class V_CreatRole : MonoBehaviour {
	public MVCEventTrigger RandomBtn;
	public MVCEventTrigger CreatBtn;
	public MVCEventTrigger[] GenderBtn;
	public TweenScale[] GenderTween;
	public Transform SelectRoleObj;
	public UIInput NickName;
}
