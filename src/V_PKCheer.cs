/*
 * Holds the widget references for the PK cheer (bet) dialog: close, confirm and cancel triggers,
 * plus the chosen player's labels, head sprite, cost and description.
 */
using UnityEngine;

public class V_PKCheer : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	
	public MVCEventTrigger ConfirmBtn;
	public MVCEventTrigger CancelBtn;
	
	public UILabel BetPlayerName;
	public UILabel BetPlayerLevel;
	public UILabel BetPlayerPoint;
	
	public UILabel BetPlayerGotFans;
	public UISprite BetPlayerHead;
	
	public UILabel BetCostCopper;
	
	public UILabel BetDes;
}
