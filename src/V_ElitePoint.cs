using UnityEngine;

/// <summary>
/// Popup of one elite point before the fight.
/// </summary>
public class V_ElitePoint : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger FightBtn;
	public UILabel Name;
	public UILabel Stars;
	public UILabel Physical;
	public UILabel RemainNums;
}
