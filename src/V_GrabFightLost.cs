using UnityEngine;

/// <summary>
/// Result window of a lost dragon grab fight.
/// </summary>
public class V_GrabFightLost : MonoBehaviour {
	public MVCEventTrigger WeaponStrengthen;
	public MVCEventTrigger RoleStrengthen;
	public MVCEventTrigger GetNewRole;
	public MVCEventTrigger RaisePet;
	public MVCEventTrigger FriendTeam;
	public MVCEventTrigger FightReport;
	public MVCEventTrigger FightReplay;
	public MVCEventTrigger Comfirm;
	public GameObject Self;
}
