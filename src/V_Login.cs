using UnityEngine;

/// <summary>
/// Inspector references for the server (area) list screen.
/// </summary>
public class V_Login : MonoBehaviour {

	public UIGrid Grid;
	public Transform AreaItem;
	public UILabel LastAreaName;
	public MVCEventTrigger EnterBtn;
}
