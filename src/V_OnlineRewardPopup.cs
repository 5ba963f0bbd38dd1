using UnityEngine;

/// <summary>
/// View for the small "you got" popup shown after a claim or an exchange.
/// </summary>
public class V_OnlineRewardPopup : MonoBehaviour
{
	public MVCEventTrigger ConfirmBtn;
	public UILabel Title;
	public Transform RewardItem;
	public UIGrid Grid;
}
