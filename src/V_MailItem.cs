/*
 * Holds the references one mail row needs; M_MailItem fills the labels, places and toggles both
 * buttons, and clones RewardMC into Grid.
 */
using UnityEngine;

public class V_MailItem : MonoBehaviour {
	public UILabel DataTime;
	public UILabel Title;
	public UILabel Content;
	public MVCEventTrigger Btn1;
	public MVCEventTrigger Btn2;
	
	public UILabel Btn1Label;
	public UILabel Btn2Label;
	
	public UISprite ContentBg;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	public Transform RewardMC;
	public GrayColor BtnGray;
	public MVCEventTrigger LabelBtn;
}
