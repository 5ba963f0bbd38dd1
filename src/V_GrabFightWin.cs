using UnityEngine;

/// <summary>
/// Result window of a won dragon grab fight.
/// </summary>
public class V_GrabFightWin : MonoBehaviour {
	public MVCEventTrigger FriendTeam;
	public MVCEventTrigger Replay;
	public MVCEventTrigger Report;
	public MVCEventTrigger Comfirm;
	public GameObject Self;
}
