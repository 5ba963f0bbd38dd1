using UnityEngine;

/// <summary>
/// One guild row of the guild list.
/// </summary>
public class V_GuildCreateItem : MonoBehaviour {
	public MVCEventTrigger Btn;
	public UILabel Name;
	public UILabel Level;
	public UILabel Notice;
	public UILabel Ranking;
	public UILabel Members;
	public UILabel Power;
	public UILabel LeaderName;
	public UILabel LeaderLevel;
	public UILabel BtnLabel;
}
