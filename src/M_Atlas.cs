/*
 * Builds a collection screen that compares what the player owns against the full catalogue in
 * three sections: heroes, four equipment categories and two treasure categories. init first reads
 * sg_show for per-section id lists. It queries each list once per star level, 2 to 5, and marks
 * every entry owned or not by asking the bag or the hero service, filling the count arrays as it
 * goes. Only then does it start the coroutines that clone one C_AtlasItemList row per star level,
 * highest first, and set the progress bars. Category clicks rebuild the equipment or treasure rows
 * from the cached data.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class M_Atlas : ModelBase
{
	public V_Atlas Viewer;

	public C_Atlas Controler;

	/// <summary>
	/// One entry per star level, 2 to 5 in that order, each a List&lt;ItemInfo&gt;; filled by
	/// getHeroInfo.
	/// </summary>
	private ArrayList heroByStars = new ArrayList();

	/// <summary>
	/// One ArrayList per equipment category in the order getEquipInfo is called, each holding four
	/// per-star-level lists laid out like heroByStars.
	/// </summary>
	private ArrayList equipByType = new ArrayList();

	private ArrayList treasureByType = new ArrayList();

	/// <summary>
	/// Rows built for the category now shown, passed to destroyItem before the next category is
	/// drawn.
	/// </summary>
	private List<C_AtlasItemList> destroyEquipList = new List<C_AtlasItemList>();

	private List<C_AtlasItemList> destroyTreasureList = new List<C_AtlasItemList>();

	/// <summary>
	/// Owned and total hero counts per star level: index 0 is 2 stars and index 3 is 5 stars.
	/// </summary>
	private int[] hasHeroCount = new int[4];

	private int[] maxHeroCount = new int[4];

	/// <summary>
	/// Indexed as [category, star level], with the same star mapping as the hero arrays; filled by
	/// getEquipInfo.
	/// </summary>
	private int[,] hasEquipCount = new int[4, 4];

	private int[,] maxEquipCount = new int[4, 4];

	private int[,] hasTreasureCount = new int[4, 4];

	private int[,] maxTreasureCount = new int[4, 4];

	/// <summary>
	/// Per-category sums over star levels, shown by setCollectProgress.
	/// </summary>
	private int[] equipTotalHas = new int[4];

	private int[] equipTotalMax = new int[4];

	/// <summary>
	/// Sized for two treasure categories; getItemIdByType sends sg_show rows 8 and 9 here as
	/// indexes 0 and 1.
	/// </summary>
	private int[] treasureTotalHas = new int[2];

	private int[] treasureTotalMax = new int[2];

	/// <summary>
	/// Per-section totals for the summary bars: 0 is heroes, 1 is equipment and 2 is treasures.
	/// </summary>
	private int[] totalHas = new int[3];

	private int[] totalMax = new int[3];

	private int heroTotalHas;

	private int heroTotalMax;

	public M_Atlas()
	{
	}

	public void Destroy()
	{
	}

	/// <summary>
	/// Each button carries its own label (type0, type1 and so on), which the handlers map back to
	/// an index. The loop bounds match the three tabs, four equipment categories and two treasure
	/// categories.
	/// </summary>
	private void addClickListener()
	{
		this.Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
		for (int i = 0; i < 3; i++)
		{
			this.Viewer.TypeBtns[i].onClick.Add(new EventDelegate(this, "on_type_click", new EventData(this, string.Concat("type", i))));
		}
		for (int j = 0; j < 4; j++)
		{
			this.Viewer.EquipTypeBtn[j].onClick.Add(new EventDelegate(this, "on_equip_type_click", new EventData(this, string.Concat("type", j))));
		}
		for (int k = 0; k < 2; k++)
		{
			this.Viewer.TreasureTypeBtn[k].onClick.Add(new EventDelegate(this, "on_treasure_type_click", new EventData(this, string.Concat("type", k))));
		}
	}

	/// <summary>
	/// Highlights the chosen tab and shows only its panel. It then waits for the end of the frame
	/// so the newly active panel is laid out before both scroll views are reset.
	/// </summary>
	private IEnumerator refreshTypeButtonState(int index)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i != index)
			{
				this.Viewer.TypeBtns[i].GetComponent<UISprite>().spriteName = "bt_007";
				this.Viewer.TypeGameObject[i].SetActive(false);
			}
			else
			{
				this.Viewer.TypeBtns[i].GetComponent<UISprite>().spriteName = "bt_006";
				this.Viewer.TypeGameObject[i].SetActive(true);
			}
		}
		yield return new WaitForEndOfFrame();
		this.Viewer.EquipScrollView.ResetPosition();
		this.Viewer.TreasureScrollView.ResetPosition();
	}

	/// <summary>
	/// Bar width is the owned fraction: 3 owned out of 12 gives an x scale of 0.25.
	/// </summary>
	private void setTotalCollectProgress()
	{
		for (int i = 0; i < 3; i++)
		{
			this.Viewer.TotalText[i].text = string.Concat(new object[] { this.totalHas[i], "/", this.totalMax[i] });
			this.Viewer.TotalSprite[i].transform.localScale = new Vector3((float)this.totalHas[i] / (float)this.totalMax[i], 1f, 1f);
		}
	}

	/// <summary>
	/// Clears the previous category's rows and waits a tenth of a second before cloning new ones.
	/// The table is repositioned only once all rows exist.
	/// </summary>
	private IEnumerator setEquipItem(int equipType)
	{
		this.destroyItem(this.destroyEquipList);
		yield return new WaitForSeconds(0.1f);
		ArrayList item = this.equipByType[equipType] as ArrayList;
		int num = 0;
		while (num < item.Count)
		{
			Transform transforms = UnityEngine.Object.Instantiate(this.Viewer.ItemList) as Transform;
			transforms.parent = this.Viewer.EquipTable.transform;
			transforms.localScale = Vector3.one;
			transforms.localPosition = Vector3.zero;
			C_AtlasItemList c_atlasItemList = new C_AtlasItemList();
			c_atlasItemList.Build(transforms.gameObject, base.transform);
			// Reverses the order so the top row is the highest star level: num 0 reads list 3,
			// which holds the 5-star items, and passes 5 stars, while num 3 reads list 0 and
			// passes 2.
			List<ItemInfo> itemInfo = item[3 - num] as List<ItemInfo>;
			c_atlasItemList.Modeler.setInfo(itemInfo, 5 - num, this.hasEquipCount[equipType, 3 - num], this.maxEquipCount[equipType, 3 - num]);
			this.destroyEquipList.Add(c_atlasItemList);
			num++;
		}
		this.Viewer.EquipTable.Reposition();
		this.Viewer.EquipScrollView.ResetPosition();
		this.setCollectProgress(equipType, "equip");
	}

	/// <summary>
	/// Runs once from init, so its rows are not tracked for destruction. Here the wait comes after
	/// cloning, before the table is repositioned.
	/// </summary>
	private IEnumerator setHeroItem()
	{
		int num = 0;
		while (num < this.heroByStars.Count)
		{
			Transform transforms = UnityEngine.Object.Instantiate(this.Viewer.ItemList) as Transform;
			transforms.parent = this.Viewer.HeroTable.transform;
			transforms.localScale = Vector3.one;
			transforms.localPosition = Vector3.zero;
			C_AtlasItemList c_atlasItemList = new C_AtlasItemList();
			c_atlasItemList.Build(transforms.gameObject, base.transform);
			List<ItemInfo> itemInfo = this.heroByStars[3 - num] as List<ItemInfo>;
			c_atlasItemList.Modeler.setInfo(itemInfo, 5 - num, this.hasHeroCount[3 - num], this.maxHeroCount[3 - num]);
			num++;
		}
		yield return new WaitForSeconds(0.1f);
		this.Viewer.HeroTable.Reposition();
		this.Viewer.HeroScrollVIew.ResetPosition();
		this.setCollectProgress(0, "hero");
	}

	/// <summary>
	/// Same flow as setEquipItem, applied to the treasure category at index.
	/// </summary>
	private IEnumerator setTreasureItem(int index)
	{
		this.destroyItem(this.destroyTreasureList);
		yield return new WaitForSeconds(0.1f);
		ArrayList item = this.treasureByType[index] as ArrayList;
		int num = 0;
		while (num < item.Count)
		{
			Transform transforms = UnityEngine.Object.Instantiate(this.Viewer.ItemList) as Transform;
			transforms.parent = this.Viewer.TreasureTable.transform;
			transforms.localScale = Vector3.one;
			transforms.localPosition = Vector3.zero;
			C_AtlasItemList c_atlasItemList = new C_AtlasItemList();
			c_atlasItemList.Build(transforms.gameObject, base.transform);
			List<ItemInfo> itemInfo = item[3 - num] as List<ItemInfo>;
			c_atlasItemList.Modeler.setInfo(itemInfo, 5 - num, this.hasTreasureCount[index, 3 - num], this.maxTreasureCount[index, 3 - num]);
			this.destroyTreasureList.Add(c_atlasItemList);
			num++;
		}
		this.Viewer.TreasureTable.Reposition();
		this.Viewer.TreasureScrollView.ResetPosition();
		this.setCollectProgress(index, "treasure");
	}

	/// <summary>
	/// Calls Destroy on each row controller, which clears its model and then runs the base cleanup.
	/// </summary>
	private void destroyItem(List<C_AtlasItemList> itemList)
	{
		foreach (C_AtlasItemList C_AtlasItemList in itemList)
		{
			C_AtlasItemList.Destroy();
		}
	}

	/// <summary>
	/// Normalises a comma-separated id list for the SQL IN clause. Each part is trimmed and kept
	/// only if it parses as an int, so " 101, x,007" becomes "101,7". A null list yields an empty
	/// string.
	/// </summary>
	private static string toIdList(string itemIdList)
	{
		List<string> ids = new List<string>();
		if (itemIdList != null)
		{
			foreach (string part in itemIdList.Split(','))
			{
				int value;
				if (int.TryParse(part.Trim(), out value))
				{
					ids.Add(value.ToString());
				}
			}
		}
		return string.Join(",", ids.ToArray());
	}

	/// <summary>
	/// Queries one equipment category once per star level, with stars = i + 2. For each item it
	/// asks the bag whether any goods with that item id exist; num counts owned items and num1
	/// counts all items.
	/// </summary>
	private void getEquipInfo(string itemIdList, int index)
	{
		ArrayList arrayLists = new ArrayList();
		string empty = string.Empty;
		string idList = M_Atlas.toIdList(itemIdList);
		for (int i = 0; i < 4; i++)
		{
			empty = string.Concat(new object[] { "SELECT id,name,icon1 FROM sg_item WHERE id IN (", idList, ") AND stars=", i + 2 });
			SQLiteQuery sQLiteQuery = new SQLiteQuery(this._root.ConnDBInc.DB, empty);
			List<ItemInfo> itemInfos = new List<ItemInfo>();
			int num = 0;
			int num1 = 0;
			while (sQLiteQuery.Step())
			{
				ItemInfo itemInfo = new ItemInfo()
				{
					id = string.Concat(sQLiteQuery.GetString("id"), string.Empty),
					name = sQLiteQuery.GetString("name"),
					headPic = sQLiteQuery.GetString("icon1"),
					stars = string.Concat(i + 2, string.Empty),
					type = "equip"
				};
				List<Goods> goodsByItemId = this._root.BagDataInc.getGoodsByItemId(int.Parse(sQLiteQuery.GetString("id")));
				if (goodsByItemId.Count == 0)
				{
					itemInfo.isHas = false;
				}
				else
				{
					itemInfo.isHas = true;
					num++;
				}
				itemInfos.Add(itemInfo);
				num1++;
			}
			this.hasEquipCount[index, i] = num;
			this.maxEquipCount[index, i] = num1;
			this.equipTotalHas[index] += num;
			this.equipTotalMax[index] += num1;
			arrayLists.Add(itemInfos);
		}
		// Appended rather than stored at index, so equipByType lines up with index only because
		// getItemIdByType calls this for 0, 1, 2 and 3 in order.
		this.equipByType.Add(arrayLists);
		// totalHas[1] accumulates across all four equipment categories.
		this.totalHas[1] += this.equipTotalHas[index];
		this.totalMax[1] += this.equipTotalMax[index];
	}

	/// <summary>
	/// Runs the same per-star query against sg_hero. An entry counts as owned when heroService
	/// returns any hero for its id.
	/// </summary>
	private void getHeroInfo(string itemIdList)
	{
		string empty = string.Empty;
		string idList = M_Atlas.toIdList(itemIdList);
		for (int i = 0; i < 4; i++)
		{
			empty = string.Concat(new object[] { "SELECT id,name,headpic FROM sg_hero WHERE id IN (", idList, ") AND stars=", i + 2 });
			SQLiteQuery sQLiteQuery = new SQLiteQuery(this._root.ConnDBInc.DB, empty);
			List<ItemInfo> itemInfos = new List<ItemInfo>();
			while (sQLiteQuery.Step())
			{
				ItemInfo itemInfo = new ItemInfo()
				{
					id = string.Concat(sQLiteQuery.GetInteger("id"), string.Empty),
					name = sQLiteQuery.GetString("name"),
					headPic = sQLiteQuery.GetString("headpic"),
					stars = string.Concat(i + 2, string.Empty),
					type = "hero"
				};
				List<Hero> herosByHeroId = this._root.heroService.getHerosByHeroId(string.Concat(sQLiteQuery.GetInteger("id"), string.Empty));
				if (herosByHeroId.Count == 0)
				{
					itemInfo.isHas = false;
				}
				else
				{
					itemInfo.isHas = true;
					int[] numArray = this.hasHeroCount;
					int num = i;
					numArray[num] = numArray[num] + 1;
				}
				int[] numArray1 = this.maxHeroCount;
				int num1 = i;
				numArray1[num1] = numArray1[num1] + 1;
				itemInfos.Add(itemInfo);
			}
			this.heroByStars.Add(itemInfos);
			// Running sums over star levels; after the loop they become the hero entry of the
			// summary totals.
			this.heroTotalHas = this.heroTotalHas + this.hasHeroCount[i];
			this.heroTotalMax = this.heroTotalMax + this.maxHeroCount[i];
		}
		this.totalHas[0] = this.heroTotalHas;
		this.totalMax[0] = this.heroTotalMax;
	}

	/// <summary>
	/// Routes sg_show rows by position in A order. Rows 0 to 3 are joined with commas into one hero
	/// id list, rows 4 to 7 become equipment categories 0 to 3, and later rows become treasure
	/// categories starting at 0.
	/// </summary>
	private void getItemIdByType()
	{
		string text = string.Empty;
		SQLiteQuery sQLiteQuery = new SQLiteQuery(this._root.ConnDBInc.DB, "SELECT B FROM sg_show ORDER BY A asc");
		int num = 0;
		while (sQLiteQuery.Step())
		{
			if (num < 4)
			{
				if (num == 0)
				{
					text = sQLiteQuery.GetString("B");
				}
				else
				{
					text = string.Concat(new string[] { text, ",", sQLiteQuery.GetString("B") });
				}
			}
			else if (num < 8)
			{
				this.getEquipInfo(sQLiteQuery.GetString("B"), num - 4);
			}
			else
			{
				this.getTreasureInfo(sQLiteQuery.GetString("B"), num - 8);
			}
			num++;
		}
		// Heroes are loaded after the loop because their id list spans four rows.
		this.getHeroInfo(text);
	}

	/// <summary>
	/// Treasure counterpart of getEquipInfo; counts go straight into the [index, i] cells and are
	/// summed per category afterwards.
	/// </summary>
	private void getTreasureInfo(string itemIdList, int index)
	{
		ArrayList arrayLists = new ArrayList();
		string empty = string.Empty;
		string idList = M_Atlas.toIdList(itemIdList);
		for (int i = 0; i < 4; i++)
		{
			empty = string.Concat(new object[] { "SELECT id,name,icon1 FROM sg_item WHERE id IN (", idList, ") AND stars=", i + 2 });
			SQLiteQuery sQLiteQuery = new SQLiteQuery(this._root.ConnDBInc.DB, empty);
			List<ItemInfo> itemInfos = new List<ItemInfo>();
			while (sQLiteQuery.Step())
			{
				ItemInfo itemInfo = new ItemInfo()
				{
					id = string.Concat(sQLiteQuery.GetString("id"), string.Empty),
					name = sQLiteQuery.GetString("name"),
					headPic = sQLiteQuery.GetString("icon1"),
					stars = string.Concat(i + 2, string.Empty),
					type = "treasure"
				};
				List<Goods> goodsByItemId = this._root.BagDataInc.getGoodsByItemId(int.Parse(sQLiteQuery.GetString("id")));
				if (goodsByItemId.Count == 0)
				{
					itemInfo.isHas = false;
				}
				else
				{
					itemInfo.isHas = true;
					this.hasTreasureCount[index, i]++;
				}
				this.maxTreasureCount[index, i]++;
				itemInfos.Add(itemInfo);
			}
			arrayLists.Add(itemInfos);
			this.treasureTotalHas[index] = this.treasureTotalHas[index] + this.hasTreasureCount[index, i];
			this.treasureTotalMax[index] = this.treasureTotalMax[index] + this.maxTreasureCount[index, i];
		}
		this.treasureByType.Add(arrayLists);
		this.totalHas[2] = this.totalHas[2] + this.treasureTotalHas[index];
		this.totalMax[2] = this.totalMax[2] + this.treasureTotalMax[index];
	}

	/// <summary>
	/// Data must load before the coroutines start, because they read the per-star lists. The
	/// summary bars can be set at once because getItemIdByType fills the totals synchronously. The
	/// first equipment and treasure categories are shown by default.
	/// </summary>
	public void init()
	{
		this.addClickListener();
		this.getItemIdByType();
		this.StartCoroutine(this.setHeroItem());
		this.StartCoroutine(this.setEquipItem(0));
		this.StartCoroutine(this.setTreasureItem(0));
		this.setTotalCollectProgress();
	}

	/// <summary>
	/// Maps the button label to a category, falling back to 0 for an unknown label. The chosen
	/// button's collider is disabled so the active category cannot be clicked again, while the
	/// others stay clickable.
	/// </summary>
	private void on_equip_type_click(EventData e)
	{
		int num = 0;
		switch (e.Name)
		{
			case "type0":
			{
				num = 0;
				break;
			}
			case "type1":
			{
				num = 1;
				break;
			}
			case "type2":
			{
				num = 2;
				break;
			}
			case "type3":
			{
				num = 3;
				break;
			}
		}
		for (int i = 0; i < 4; i++)
		{
			if (i != num)
			{
				this.Viewer.EquipTypeBg[i].SetActive(false);
				this.Viewer.EquipTypeBtn[i].GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				this.Viewer.EquipTypeBg[i].SetActive(true);
				this.Viewer.EquipTypeBtn[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
		this.StartCoroutine(this.setEquipItem(num));
	}

	/// <summary>
	/// Opens the control described by the Menu entry of MVCConfig.
	/// </summary>
	private void on_return_click()
	{
		this._root.MVCManagerInc.add_control_json(this._root.MVCConfig["Menu"]);
	}

	/// <summary>
	/// Same as on_equip_type_click, for the two treasure categories.
	/// </summary>
	private void on_treasure_type_click(EventData e)
	{
		int num = 0;
		switch (e.Name)
		{
			case "type0":
			{
				num = 0;
				break;
			}
			case "type1":
			{
				num = 1;
				break;
			}
		}
		for (int i = 0; i < 2; i++)
		{
			if (i != num)
			{
				this.Viewer.TreasureTypeBg[i].SetActive(false);
				this.Viewer.TreasureTypeBtn[i].GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				this.Viewer.TreasureTypeBg[i].SetActive(true);
				this.Viewer.TreasureTypeBtn[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
		this.StartCoroutine(this.setTreasureItem(num));
	}

	/// <summary>
	/// Maps type0 to type2 to a tab index, or to 0 for any other label.
	/// </summary>
	private void on_type_click(EventData e)
	{
		int num = 0;
		switch (e.Name)
		{
			case "type0":
			{
				num = 0;
				break;
			}
			case "type1":
			{
				num = 1;
				break;
			}
			case "type2":
			{
				num = 2;
				break;
			}
		}
		this.StartCoroutine(this.refreshTypeButtonState(num));
	}

	/// <summary>
	/// Hero progress ignores index and uses the overall hero totals. Equipment and treasure
	/// progress use the totals of the category at index.
	/// </summary>
	private void setCollectProgress(int index, string type)
	{
		switch (type)
		{
			case "hero":
			{
				this.Viewer.HeroText.text = string.Concat(new object[] { this.heroTotalHas, "/", this.heroTotalMax });
				this.Viewer.HeroSprite.transform.localScale = new Vector3((float)this.heroTotalHas / (float)this.heroTotalMax, 1f, 1f);
				break;
			}
			case "equip":
			{
				this.Viewer.EquipText.text = string.Concat(new object[] { this.equipTotalHas[index], "/", this.equipTotalMax[index] });
				this.Viewer.EquipSprite.transform.localScale = new Vector3((float)this.equipTotalHas[index] / (float)this.equipTotalMax[index], 1f, 1f);
				break;
			}
			case "treasure":
			{
				this.Viewer.TreasureText.text = string.Concat(new object[] { this.treasureTotalHas[index], "/", this.treasureTotalMax[index] });
				this.Viewer.TreasureSprite.transform.localScale = new Vector3((float)this.treasureTotalHas[index] / (float)this.treasureTotalMax[index], 1f, 1f);
				break;
			}
		}
	}
}
