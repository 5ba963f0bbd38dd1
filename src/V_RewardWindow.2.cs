/*
 * Widgets of the reward popup, including the old and new stamina labels and the icon prefab.
 */
using UnityEngine;

public class V_RewardWindow : MonoBehaviour {

	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ConfirmBtn;
	
	public UIGrid Grid;
	public Transform RewardMC;
	public UILabel Title;
	
	public UILabel OldTili;
	public UILabel NewTili;
}
