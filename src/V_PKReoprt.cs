/*
 * Holds the report panel's widgets: close and filter triggers, plus the grid, item template and
 * scroll view used to list fights.
 */
using UnityEngine;

public class V_PKReoprt : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	
	public MVCEventTrigger AllReport;
	public MVCEventTrigger OwnerReport;
	
	public UIGrid ReportListGrid;
	public Transform FightItem;
	public UIScrollView ReportScrollView;
}
