/*
 * Widget references for one welfare reward cell; IconAtlas slot 0 holds items, slot 1 heroes.
 */
using UnityEngine;

public class V_VIPWelfareItem:ViewBase
{
	public UILabel name;
	public UILabel count;
	public UISprite iconBorder;
	public MVCEventTrigger iconBtn;
	public UIAtlas[] IconAtlas;
	public UISprite icon;

	public V_VIPWelfareItem ()
	{
	}
}
