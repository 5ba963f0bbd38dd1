/*
 * Holds the widgets of the PK detail screen: navigation triggers, team and fight detail buttons,
 * and player names and heads.
 */
using UnityEngine;

public class V_PKDetail : MonoBehaviour {

	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger PKRewardsBtn;
	public MVCEventTrigger PKSilverPoolBtn;
    public MVCEventTrigger PKExplainBtn;
	public MVCEventTrigger PKReportBtn;

	public MVCEventTrigger[] TeamsBtn;
	public MVCEventTrigger[] SeeFightDetails;

	public UILabel[] PlayersName;
	public UISprite[] PlayersHead;
	
	/// <summary>
	/// The win and lose arrays pair with the player arrays for progress display.
	/// </summary>
	public Transform[] PlayersWin;  // for progress display
	public Transform[] PlayersLose; // for progress display
	
	public UILabel CompeteNow;
	public Transform CompeteOver;
	public Transform CompeteContinue;
	
	public UILabel LeftTime;
}
