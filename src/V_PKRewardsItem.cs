/*
 * Holds one reward row: its type label, plus the grid and item template that fill that row.
 */
using UnityEngine;

public class V_PKRewardsItem : MonoBehaviour {

	public UILabel RewardType;
	public UIGrid ItemGrid;
	
	public Transform Item;
}
