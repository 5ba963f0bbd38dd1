/*
 * Holds the rewards panel's close trigger, list grid and item template.
 */
using UnityEngine;

public class V_PKRewards : MonoBehaviour {
	
	public MVCEventTrigger CloseBtn;
	
	public UIGrid RewardsListGrid;
	public Transform RewardsItem;
}
