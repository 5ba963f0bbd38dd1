using UnityEngine;

/// <summary>
/// Member list; TabBtns[0] shows the members, [1] the applicants. JunwuPanel is the member action popup.
/// </summary>
public class V_GuildMember : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] TabBtns;
	public UIGrid Grid;
	public Transform MemberItem;
	public Transform AuditItem;
	public Transform JunwuPanel;
	public UILabel MemberNum;
}
