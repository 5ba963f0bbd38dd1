/*
 * Holds public scene references for the mail window: tab buttons with their sprites and labels,
 * the mail list and item template, reward window parts, and close button.
 */
using UnityEngine;

public class V_Mail : MonoBehaviour {
	
	public MVCEventTrigger[] TabBtns;
	public UISprite[] TabSprites;
	public UILabel[] TabLabels;
	public UIScrollView ScrollView;
	public Transform Grid;
	public Transform MailItem;
	
	public MVCEventTrigger ReciveBtn;
	public MVCEventTrigger more;
	public GameObject moreGameObject;
	
	public Transform SignInRewardMC;
	public GameObject RewardWindow;
	
	public MVCEventTrigger closeBtn;
	public UILabel time;
	public UILabel text;
}
