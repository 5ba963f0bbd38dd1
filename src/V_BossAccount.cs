/*
 * Holds the damage and prestige labels and the confirm trigger of a boss result panel.
 */
using UnityEngine;

public class V_BossAccount : MonoBehaviour {
	public UILabel Damage;
	public UILabel Prestige;

	public MVCEventTrigger Comfirm;
}
