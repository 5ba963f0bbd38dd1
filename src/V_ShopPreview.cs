/*
 * Hero preview parts: tab triggers with their sprites, the tip label, the icon object cloned per
 * hero with its parent, and the scroll view and grid.
 */
using UnityEngine;

public class V_ShopPreview:MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UILabel Tips;
	public MVCEventTrigger[] TabBtns;
	public UISprite[] TabBtnsSprite;
	
	public Transform HeroIconMC;
	public Transform HeroIconParent;
	public UIScrollView Scrollview;
	public UIGrid Grid;
}
