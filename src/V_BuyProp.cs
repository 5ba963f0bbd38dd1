/*
 * References for the quantity popup; M_BuyProp hooks the buttons and writes count, price, name and
 * owned amount into the labels.
 */
using UnityEngine;

public class V_BuyProp : MonoBehaviour {
	
	public MVCEventTrigger BuyPropClose;
	public MVCEventTrigger PropConfirmBtn;
	public MVCEventTrigger PropCancelBtn;
	public MVCEventTrigger PropDecBtn;
	public MVCEventTrigger PropDecTenBtn;
	public MVCEventTrigger PropAddBtn;
	public MVCEventTrigger PropAddTenBtn;

	public UILabel BuyPropNums;
	public UILabel PropPrice;
	public UILabel PropName;
	
	public UILabel PropNums;
	
	public GameObject PropTipObj;
}
