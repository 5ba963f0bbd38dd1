/*
 * Holds the widgets of the PK prepare screen: navigation triggers, the champion's picture and
 * name/level label, the opening countdown, the enter trigger, the currency labels and a marker
 * transform.
 */
using UnityEngine;

public class V_PKPrepare : MonoBehaviour {

	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger PKRewardsBtn;
	public MVCEventTrigger PKSilverPoolBtn;
	public MVCEventTrigger PKExplainBtn;
	
	public UITexture ChampionPic;
	public UILabel ChampionNameLevel;
	
	public UILabel CompeteLeftOpenTime; 
	
	public MVCEventTrigger EnteringBtn;
	
	public UILabel Strength;
	public UILabel Copper;
	public UILabel Gold;
	public UILabel OpenTime;
	
	public Transform MarkT;

}
