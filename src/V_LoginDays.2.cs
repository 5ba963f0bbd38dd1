/*
 * View references for the login-days list: the item and reward-window prefabs, the grid and the
 * scroll view.
 */
using UnityEngine;

public class V_LoginDays : MonoBehaviour {

	public MVCEventTrigger CloseBtn;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	
	public Transform SignInItemMC;
	public Transform SignInRewardMC;
}
