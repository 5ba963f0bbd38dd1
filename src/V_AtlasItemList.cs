/*
 * Row view filled by M_AtlasItemList; Stars needs five entries.
 */
using UnityEngine;

public class V_AtlasItemList : ViewBase
{
	public UISprite Bg;

	public UIGrid Grid;

	public Transform Item;

	public GameObject[] Stars;

	public UILabel CollectCount;

	public UILabel CollectMax;

	public V_AtlasItemList()
	{
	}
}
