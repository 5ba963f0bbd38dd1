using UnityEngine;

/// <summary>
/// Inspector references for the level-up gift list.
/// </summary>
public class V_LevelGift : MonoBehaviour {

	public MVCEventTrigger CloseBtn;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	
	public Transform SignInItemMC;
	public Transform SignInRewardMC;
}
