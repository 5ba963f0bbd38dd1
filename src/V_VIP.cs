/*
 * Widget references for the VIP screen; Levels is indexed by the user's vip level.
 */
using UnityEngine;

public class V_VIP:MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UISlider PercentGraphic;
	public UILabel PercentNum;
	public UITable Table;
	public Transform LevelItem;

	public Transform[] Levels;
}
