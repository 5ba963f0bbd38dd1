/*
 * Login-days screen parts: close and tab triggers, a scrolling grid, and several item transforms.
 */
using UnityEngine;

public class V_LoginDays:MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] TabBtns;
	
	public UIGrid Grid;
	public UIScrollView ScrollView;
	
	public Transform Item;
	public Transform Item1;
	public Transform Item2;

	public Transform ManyItem;
}
