/*
 * References for the login reward window's labels, row template, scroll view, grid and reward
 * window template.
 */
using UnityEngine;

public class V_TotalLoginReward : ViewBase
{
	public UILabel LoginDay;
	public UILabel ActivityTime; 
	public Transform Item;
	public UIScrollView ScrollView;
	public UIGrid Grid;
    public Transform rewardMC;
}
