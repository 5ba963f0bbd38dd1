using UnityEngine;

/// <summary>
/// Money tree (activity copy 300001) entry screen.
/// </summary>
public class V_MoneyTree : MonoBehaviour {
	public MVCEventTrigger BackBtn;
	public MVCEventTrigger FightBtn;
	public MVCEventTrigger RewardBtn;
}
