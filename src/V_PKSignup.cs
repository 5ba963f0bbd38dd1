/*
 * Holds the widgets of the PK sign-up screen. It has navigation triggers, a tip panel template,
 * labels for countdown, own state, sign-up count, cooldown and clearing cost, and a trigger to
 * clear the cooldown.
 */
using UnityEngine;

public class V_PKSignup : MonoBehaviour {

	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger PKRewardsBtn;
	public MVCEventTrigger PKSilverPoolBtn;
	public MVCEventTrigger PKExplainBtn;
	
	public Transform TipsPanelT;
	
	public UILabel StartLeftTime;
	public UILabel MyState;
	public UILabel SignupNum;
	public UILabel ChallengeCD;
	public UILabel ClearCost;
	public MVCEventTrigger ClearChallengeTime;
	
	/// <summary>
	/// The two report triggers share one report grid and item template.
	/// </summary>
	public MVCEventTrigger TotalFightReport;
	public MVCEventTrigger OwnerFightReport;
	public UIGrid ReportListGrid;
	public Transform ReportItem;

	/// <summary>
	/// Sign-up slots are cloned from SignupItem into SignupGrid, inside ItemScrollView.
	/// </summary>
	public UIGrid SignupGrid;
	public Transform SignupItem; 
	public UIScrollView ItemScrollView;
}
