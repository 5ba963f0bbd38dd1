using UnityEngine;

/// <summary>
/// Money tree reward tiers (fixed art) with a close button.
/// </summary>
public class V_MoneyTreeRewards : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
}
