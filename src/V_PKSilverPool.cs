/*
 * Holds the silver pool panel's labels: pool total, shares and percentages, win streak, the
 * champion's share and name, a damage-reduction value and the champion's picture.
 */
using UnityEngine;

public class V_PKSilverPool : MonoBehaviour {

	public MVCEventTrigger CloseBtn;

	public UILabel TotalCopper;
	
	public UILabel StopCopper;
	public UILabel StopPercent;
	
	public UILabel OthersCopper;
	public UILabel OthersPercent;
	
	public UILabel ContinueWinTimes;
	public UILabel CurrentChampionCopper;
	public UILabel CurrentChampionPercent;
	public UILabel NextDamageReduce;
	
	public UILabel ChampionNameLevel;
	
	public UITexture ChampionPic;
}
