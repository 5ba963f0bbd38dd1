using UnityEngine;

/// <summary>
/// One-line text dialog (notice, new password, password check); its root carries a UIPanel.
/// </summary>
public class V_GuildInput : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ConfirmBtn;
	public UILabel Title;
	public UIInput Input;
}
