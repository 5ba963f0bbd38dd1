using UnityEngine;

/// <summary>
/// The battle screen: background, where the enemy stands, the skip and speed buttons, and the win or
/// lose title with its button.
/// </summary>
public class V_Battle : MonoBehaviour {
	public GameObject BackGround;
	public Transform TopPoint;
	public Transform LocationUp;
	public UISprite SpeedUpPic;
	public MVCEventTrigger BackwardBt;
	public MVCEventTrigger SpeedUpBt;
	public UILabel ResultTitle;
	public MVCEventTrigger ResultBt;
}
