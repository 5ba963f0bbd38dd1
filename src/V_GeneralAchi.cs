/*
 * Inspector references for the achievement panel: close button, item template and grid.
 */
using UnityEngine;

public class V_GeneralAchi : MonoBehaviour 
{
	public MVCEventTrigger CloseBtn;
	public Transform AchiItem;
	public UIGrid ItemGrid;
}
