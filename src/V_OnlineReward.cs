using UnityEngine;

/// <summary>
/// Online-time gift popup; RewardItem (a C_CommonIcon) and rewardMC (the reward window) are templates.
/// </summary>
public class V_OnlineReward : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ReceiveBtn;
	public UILabel LeftTime;
	public UIGrid Grid;
	public Transform RewardItem;
	public Transform rewardMC;
}
