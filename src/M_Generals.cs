/*
 * Drives the hero list screen: init registers the 13-7 (fragment combine) and 13-2 (hero bag
 * expand) replies and wires the buttons, and each tab click or reply redraws the visible grid
 * through GeneralsInit. Expanding goes through a tip panel whose confirm sends 13-2. The 13-2
 * reply updates purse and bag size in UserInfo. The 13-7 reply updates the bag and opens a reward
 * window. Destroy removes both reply handlers that init registered.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Model for the hero list screen: tab 0 lists the heroes, tab 1 the hero soul fragments (type 7).
/// </summary>
public class M_Generals : ModelBase
{
	public V_Generals Viewer;
	public C_Generals Controler;

	private List<C_GeneralsItem> heroItems;
	private List<C_GeneralsSoulItem> soulItems;
	/// <summary>
	/// Selected tab; it starts at 0, so the Show call in init opens the hero tab.
	/// </summary>
	private int btnType;

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_13_7");
		EventCenter.instance().asyn_add(this, "Php_13_2");
		Viewer.GeneralsBtn.onClick.Add(new EventDelegate(this, "on_BtnMenuClick", new EventData(this, "0")));
		Viewer.GeneralsSoulBtn.onClick.Add(new EventDelegate(this, "on_BtnMenuClick", new EventData(this, "1")));
		Viewer.SellBtn.onClick.Add(new EventDelegate(this, "on_Sell_Click", new EventData(this, null)));
		Viewer.EnLargeTeamBtn.onClick.Add(new EventDelegate(this, "on_Expand_Click", new EventData(this, null)));
		heroItems = new List<C_GeneralsItem>();
		soulItems = new List<C_GeneralsSoulItem>();
		Show();
	}

	public void Show()
	{
		GeneralsInit();
	}

	private void on_BtnMenuClick(EventData e)
	{
		// e.Name carries the "0" or "1" set in init and becomes the tab index.
		btnType = int.Parse(e.Name);
		GeneralsInit();
	}

	private void on_Sell_Click(EventData e)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["GeneralsSell"]);
	}

	private void on_Expand_Click(EventData e)
	{
		Transform go = Instantiate(Viewer.TipsPanel) as Transform;
		go.parent = SceneConfig.instance().NGUIRoot;
		go.localScale = Vector3.one;
		go.localPosition = Vector3.zero;
		TipPanel panel = go.GetComponent<TipPanel>();
		panel.confirm = on_Confirm_Click;
		// The price grows with earlier buys: with bagbuy heroes at 2 the text asks (2+1)*25 = 75
		// diamonds, and the next one 100.
		panel.init("提示", "购买5个精灵背包携带上限，需要花费" + ((_root.UserInfo["bagbuy"]["heroes"].AsInt + 1) * 25) + "钻石");
	}

	/// <summary>
	/// Bag index 6 is the hero bag (1 equips, 2 fragments, 3 props, 4 treasures, 5 fashions, 7 pets).
	/// </summary>
	private void on_Confirm_Click()
	{
		JSONNode node = new JSONClass();
		node["code"] = "13-2";
		node["data"] = new JSONClass();
		node["data"]["index"] = "6";
		_root.NetProxyInc.send_to_socket_php(node, true);
	}

	//精灵碎片合成
	public void onHeroCombineClick(string _itemId)
	{
		JSONNode node = new JSONClass();
		node["code"] = "13-7";
		node["data"] = new JSONClass();
		node["data"]["user_item_id"] = _itemId;
		_root.NetProxyInc.send_to_socket_php(node, true);
	}

	public void Php_13_2(EventData _v)
	{
		JSONNode content = (_v.Data as JSONNode)["content"];
		_root.RefreshPurse(content["purse"]);
		// Copying bagsize and bagbuy into UserInfo makes GeneralsInit's count label and the next
		// price in on_Expand_Click use the new values.
		_root.UserInfo["bagsize"] = content["userinfo"]["bagsize"];
		_root.UserInfo["bagbuy"] = content["userinfo"]["bagbuy"];
		GeneralsInit();
		SceneConfig.instance().show_systemTips("扩充成功！");
	}

	public void Php_13_7(EventData _v)
	{
		JSONNode content = (_v.Data as JSONNode)["content"];
		// The bag is updated before GeneralsInit so the fragment rows show the counts left after
		// combining.
		_root.BagDataInc.analyseArrayDatas(content["itemlist"] as JSONArray, false);
		RewardData rewardData = new RewardData();
		rewardData.init(_root, content["rewards"]);
		// The reward window is built from a fresh CombineReward instance under the NGUI root and
		// registered as C_RewardWindow.
		Transform go = Instantiate(Viewer.CombineReward) as Transform;
		go.parent = SceneConfig.instance().NGUIRoot;
		go.localPosition = Vector3.zero;
		go.localScale = Vector3.one;
		C_RewardWindow rccontroller = new C_RewardWindow();
		_root.MVCManagerInc.add_control("C_RewardWindow", rccontroller);
		rccontroller.Build(go.gameObject, this.transform);
		(rccontroller.Modeler as M_RewardWindow).setInfo(rewardData);
		GeneralsInit();
	}

	/// <summary>
	/// Rows are pooled as in the equipment bag: refilled by position, surplus rows hidden.
	/// </summary>
	private void GeneralsInit()
	{
		Viewer.Grid.gameObject.SetActive(btnType == 0);
		Viewer.SoulGrid.gameObject.SetActive(btnType == 1);
		Viewer.CarrySign.SetActive(btnType == 0);
		for (int i = 0; i < 2; i++)
		{
			// normalSprite is set as well, so the button keeps its selected or unselected look
			// when it is not hovered or pressed.
			Viewer.TabBtn[i].bgSprite.spriteName = btnType == i ? "bt_006" : "bt_007";
			Viewer.TabBtn[i].button.normalSprite = Viewer.TabBtn[i].bgSprite.spriteName;
		}
		if (btnType == 0)
		{
			List<Hero> list = _root.heroService.getAllHeros();
			list.Sort(compareHero);
			for (int i = 0; i < list.Count; i++)
			{
				// A row is built only when the list is longer than the pool; rows are reused and
				// never removed. Example: 8 rows built and 5 heroes now, rows 0-4 are refilled and
				// 5-7 hidden.
				if (heroItems.Count <= i)
				{
					C_GeneralsItem item = new C_GeneralsItem();
					item.Build(newRow(Viewer.GeneralsItem, Viewer.Grid, i), transform);
					heroItems.Add(item);
				}
				heroItems[i].Viewer.gameObject.SetActive(true);
				heroItems[i].Modeler.initData(list[i]);
			}
			for (int i = list.Count; i < heroItems.Count; i++)
			{
				heroItems[i].Viewer.gameObject.SetActive(false);
			}
			Viewer.Grid.repositionNow = true;
		}
		else
		{
			List<Goods> list = _root.BagDataInc.getMuhon();
			for (int i = 0; i < list.Count; i++)
			{
				if (soulItems.Count <= i)
				{
					C_GeneralsSoulItem item = new C_GeneralsSoulItem();
					item.Build(newRow(Viewer.SoulItem, Viewer.SoulGrid, i), transform);
					soulItems.Add(item);
				}
				soulItems[i].Viewer.gameObject.SetActive(true);
				soulItems[i].Modeler.initData(list[i], list[i].getCount());
			}
			for (int i = list.Count; i < soulItems.Count; i++)
			{
				soulItems[i].Viewer.gameObject.SetActive(false);
			}
			Viewer.SoulGrid.repositionNow = true;
		}
		// The label counts heroes against the hero bag size on both tabs.
		Viewer.GeneralsNum.text = _root.heroService.getAllHeros().Count + "/" + _root.UserInfo["bagsize"]["heroes"].AsInt;
		Viewer.Scroll.ResetPosition();
	}

	private GameObject newRow(Transform template, UIGrid grid, int i)
	{
		Transform go = Instantiate(template) as Transform;
		go.parent = grid.transform;
		go.gameObject.name = i.ToString();
		go.localPosition = Vector3.zero;
		go.localScale = Vector3.one;
		return go.gameObject;
	}

	/// <summary>
	/// Lineup heroes first by position, then the others by stars and strength level, descending.
	/// </summary>
	private int compareHero(Hero a, Hero b)
	{
		// A negative position (not in the lineup) becomes 99 and sorts after lineup heroes.
		// Example: positions 2 and 0 sort 0 then 2; two heroes off the lineup with 5 and 3 stars
		// sort 5 first, and equal stars put the higher strength level first.
		int pa = a.getPosition() < 0 ? 99 : a.getPosition();
		int pb = b.getPosition() < 0 ? 99 : b.getPosition();
		if (pa != pb)
		{
			return pa - pb;
		}
		return a.getStars() != b.getStars() ? b.getStars() - a.getStars() : b.getStrengthlevel() - a.getStrengthlevel();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_13_7");
		EventCenter.instance().remove(this, "Php_13_2");
	}
}
