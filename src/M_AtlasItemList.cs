/*
 * Fills one star-level row. setInfo sizes the background for the item count, clones one AtlasItem
 * per entry into the grid, shows that many stars and writes the owned and total counts into two
 * labels.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class M_AtlasItemList : ModelBase
{
	public V_AtlasItemList Viewer;

	public C_AtlasItemList Controler;

	private int stars;

	public M_AtlasItemList()
	{
	}

	public void Destroy()
	{
	}

	public void init()
	{
	}

	public void setInfo(List<ItemInfo> itemInfo, int stars, int count, int maxCount)
	{
		this.setSize(itemInfo.Count);
		this.setItemList(itemInfo);
		this.setStars(stars);
		this.Viewer.CollectCount.text = string.Concat(count, "/");
		this.Viewer.CollectMax.text = string.Concat(maxCount, string.Empty);
	}

	private void setItemList(List<ItemInfo> itemInfo)
	{
		for (int i = 0; i < itemInfo.Count; i++)
		{
			Transform transforms = UnityEngine.Object.Instantiate(this.Viewer.Item) as Transform;
			transforms.parent = this.Viewer.Grid.transform;
			transforms.localScale = Vector3.one;
			transforms.localPosition = Vector3.zero;
			ItemInfo item = itemInfo[i];
			AtlasItem component = transforms.GetComponent<AtlasItem>();
			component.init();
			component.setInfo(item);
		}
	}

	/// <summary>
	/// Items sit in rows of five: 1 to 5 items give a height of 190, and each extra row adds 120,
	/// so 6 items give 310. An empty list hides the whole row.
	/// </summary>
	private void setSize(int itemNum)
	{
		if (itemNum != 0)
		{
			this.Viewer.Bg.height = 190 + (itemNum - 1) / 5 * 120;
		}
		else
		{
			this.Viewer.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Activates the first count of the five star objects and hides the rest, so Stars needs at
	/// least five entries.
	/// </summary>
	private void setStars(int count)
	{
		for (int i = 0; i < count; i++)
		{
			this.Viewer.Stars[i].SetActive(true);
		}
		for (int j = count; j < 5; j++)
		{
			this.Viewer.Stars[j].SetActive(false);
		}
	}
}
