/*
 * Widgets of the avoid-war popup: three buttons and a prop count label.
 */
using UnityEngine;

public class V_TreasureAvoidWar : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger AvoidWarCardBtn;
	public MVCEventTrigger GoldBtn;
	
	public UILabel PropNum;
}
