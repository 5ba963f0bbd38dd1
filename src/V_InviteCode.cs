using UnityEngine;

/// <summary>
/// Invitation code input.
/// </summary>
public class V_InviteCode : MonoBehaviour {
	public MVCEventTrigger ConfirmBtn;
	public UIInput InputCode;
}
