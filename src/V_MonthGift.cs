/*
 * Holds the inspector-assigned widgets of the monthly gift panel, which M_MonthGift reads and
 * wires; it has no logic of its own.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

public class V_MonthGift : ViewBase {

	public UILabel Residue;
	public UILabel TotalDay;
	public MVCEventTrigger BuyBtn;
	public MVCEventTrigger RecieveBtn;
	public UIScrollView ScrollView;
	public GameObject Item;
	public GameObject RewardMC;
	public GameObject BuyWindow;
	public MVCEventTrigger BuyConfirmBtn;
	public MVCEventTrigger BuyCancelBtn;
}
