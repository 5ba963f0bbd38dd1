/*
 * Holds the widgets of the PK over screen. It has the same navigation triggers as the detail
 * screen plus a detail review button.
 */
using UnityEngine;

public class V_PKOver : MonoBehaviour {

	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger PKRewardsBtn;
	public MVCEventTrigger PKSilverPoolBtn;
	public MVCEventTrigger PKExplainBtn;
	public MVCEventTrigger PKReportBtn;
	public MVCEventTrigger PKDetailReviewBtn;
	
	/// <summary>
	/// Bet buttons and bet labels are separate arrays, and player pictures use textures here
	/// instead of sprites.
	/// </summary>
	public MVCEventTrigger[] BetBtns;
	public MVCEventTrigger[] SeeFightDetails;
	
	public UILabel[] PlayersName;
	
	public UITexture[] PlayersPic;

	public Transform[] PlayersWin;  // for progress display
	public Transform[] PlayersLose; // for progress display
	
	public UILabel CompeteNow;
	public Transform CompeteOver;
	public Transform CompeteContinue;
	
	public UILabel LeftTime;
	
	public UILabel[] GetBets;
	
	/// <summary>
	/// Champion is a single transform, apart from the per-player arrays.
	/// </summary>
	public Transform Champion;
	
}
