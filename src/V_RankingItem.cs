/*
 * Holds the NGUI references for one ranking row: a clickable icon, background sprites, the rank
 * label, and the middle and right text labels.
 */
using UnityEngine;

public class V_RankingItem : MonoBehaviour
{
	public MVCEventTrigger IconClick;
	
	public UISprite Bg;
	public UISprite Icon;
	public UISprite IconBg;
	
	public UILabel Ranking;
	
	public UILabel MidLabel1;
	public UILabel MidLabel2;
	public UILabel MidLabel3;
	
	public UILabel RightLabel1;
	public UILabel RightLabel2;
}
