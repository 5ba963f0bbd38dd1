/*
 * Widgets of one sign-in row: the claim button, the claimed tag, the grey effect and a grid of
 * reward icons.
 */
using UnityEngine;

public class V_SignInItem : MonoBehaviour {

	public MVCEventTrigger ReceiveBtn;
	
	public UILabel Name;
	public GameObject Tag;
	public GrayColor Gray;
	
	public UIGrid Grid;
	public Transform RewardMC;
}
