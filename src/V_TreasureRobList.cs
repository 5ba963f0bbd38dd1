/*
 * Widgets of the rob list screen; RobItem is the template that M_TreasureRobList clones into Grid
 * for each new row.
 */
using UnityEngine;

public class V_TreasureRobList : MonoBehaviour
{
	public UILabel Power;
	public UILabel Copper;
	public UILabel Gold;
	public MVCEventTrigger BackBtn;
	public MVCEventTrigger RefreshBtn;
	
	public UILabel FreeTime;
	public UILabel Endrance;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	
	public Transform RobItem;
}
