/*
 * Sign-in screen parts: sign-in, supply and close triggers, the free supply count, tabs, and a
 * table of sign items.
 */
using UnityEngine;

public class V_SignIn:MonoBehaviour
{
	public MVCEventTrigger SignInBtn;
	public MVCEventTrigger SupplyBtn;
	public MVCEventTrigger CloseBtn;
	public UILabel FreeSupplyNum;
	public MVCEventTrigger[] TabBtns;

	public UITable Table;
	public Transform SignItem;
}
