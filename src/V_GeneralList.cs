/*
 * Inspector references read by M_GeneralList. AreaLists needs at least five entries, AreaClick two
 * and Bgs fifteen, matching the indices that code uses.
 */
using UnityEngine;

public class V_GeneralList : MonoBehaviour 
{
	public MVCEventTrigger ReturnBtn;
	public UIGrid StarHeroListGrid;
	public Transform StarHeroListItem;
	public Transform[] AreaLists;
	public MVCEventTrigger[] AreaClick;
	public UILabel GotFavorNum;
	public Transform[] Bgs;
	public UIScrollView HerosScrollView;
}
