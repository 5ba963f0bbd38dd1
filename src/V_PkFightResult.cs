using UnityEngine;

/// <summary>
/// Holds the fight result panel: win and lose markers and a name for each side, plus a confirm
/// trigger.
/// </summary>
public class V_PkFightResult : MonoBehaviour {
	
	public Transform LeftWin;
	public Transform LeftLose;
	public UILabel LeftName;
	public Transform RightWin;
	public Transform RightLose;
	public UILabel RightName;
	
	public MVCEventTrigger SureBtn;
}
