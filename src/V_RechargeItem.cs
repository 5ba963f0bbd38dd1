/*
 * One recharge entry: its recharge trigger plus Name, GoldNum and GiveGoldNum labels.
 */
using UnityEngine;

public class V_RechargeItem:MonoBehaviour
{
	public MVCEventTrigger RechargeBtn;	
	public UILabel Name;
	public UILabel GoldNum;
	public UILabel GiveGoldNum;
}
