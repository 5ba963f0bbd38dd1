/*
 * Inspector references for one goods entry: trigger, icon sprites, count labels, tween.
 */
using UnityEngine;

public class V_FavorGoods : MonoBehaviour 
{
	public MVCEventTrigger IconBtn;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Nums;
	public UILabel PlusNum;
	public TweenPosition Tp;
}
