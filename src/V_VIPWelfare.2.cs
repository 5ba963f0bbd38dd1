/*
 * Widget references for the VIP welfare panel; Item is cloned per reward and starts at
 * GeneratePoint.
 */
using UnityEngine;

public class V_VIPWelfare:ViewBase
{
	public UILabel VIPLevel;
	public Transform Item;
	public Transform GeneratePoint;
	public UIScrollView ScrollView;
	public MVCEventTrigger GetRewardBtn;
	public Transform HasGetReward;
	public MVCEventTrigger LookVIPBtn;
	public Transform RewardMC;

	public V_VIPWelfare ()
	{
	}
}
