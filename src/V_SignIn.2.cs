/*
 * View references for the consecutive sign-in list, with the item and reward-window prefabs.
 */
using UnityEngine;

public class V_SignIn : MonoBehaviour {

	public MVCEventTrigger CloseBtn;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	
	public Transform SignInItemMC;
	public Transform SignInRewardMC;
}
