/*
 * Parts read by M_ShopCard: footer buttons and labels, the ten-draw price and free tag, and a
 * click blocker. The single-card panel has its own fields, as do the grid, parent and card object
 * cloned for multi-card results.
 */
using UnityEngine;

public class V_ShopCard:MonoBehaviour
{
	public MVCEventTrigger ViewHeroBtn;
    public MVCEventTrigger ContinueBuyBtn;
	public MVCEventTrigger ShareBtn;
    public MVCEventTrigger CloseBtn;
	
	public UILabel Price;
	public UILabel PropNums;

	public UILabel MupPrice;
	public GameObject FreeOneTag;
	public GameObject MupBtnsObj;

	public MVCEventTrigger OneCardBtn;
	public MVCEventTrigger TenCardBtn;

	/// <summary>
	/// Shown during a ten draw and hidden by M_ShopCard two seconds after results arrive.
	/// </summary>
	public GameObject EnabledClick;

	public GameObject OneRewardObj;
	//一抽
	public GameObject OneCard;
	public SpriteRenderer HeroIcon;
	public UILabel HeroName;
	public UIGrid Grid;
	public GameObject[] Stars;
	//十抽
	public UIGrid MupGrid;
	public Transform MupParent;
	public Transform HeroCard;


}
