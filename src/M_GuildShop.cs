/*
 * Guild shop with two tabs that share the type field. Every list request and every purchase sends
 * the current type. A 36-16 reply redraws the goods. A 36-17 purchase reply replaces the cached
 * teammemberinfo, passes the rewards to RewardData, and redraws the goods and the contribution
 * label.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildShop : ModelBase
{
	public V_GuildShop Viewer;
	public C_GuildShop Controler;
	/// <summary>
	/// The store shown: 0 personal, 1 guild (as GuildShopItem.initData takes it).
	/// </summary>
	private int type;
	private List<GuildShopItem> itemList = new List<GuildShopItem>();

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_16");
		EventCenter.instance().asyn_add(this, "Php_36_17");
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		// The tab index travels in the EventData's third argument and is read back as e.Data.
		Viewer.TabBtns[0].onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, null, 0)));
		Viewer.TabBtns[1].onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, null, 1)));
		// type starts at 0, so the first list loaded is store 0.
		sendCode();
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(4);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildShop");
	}

	private void on_tab_click(EventData e)
	{
		// The tab index arrives boxed, so it is cast back to int.
		type = (int)e.Data;
		sendCode();
	}

	private void sendCode()
	{
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-16";
		messageBody["data"] = new JSONClass();
		// Setting through AsInt stores the type as a number rather than a string.
		messageBody["data"]["type"].AsInt = type;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	/// <summary>
	/// Buys one of the row's goods with contribution.
	/// </summary>
	public void sendCodeExchange(string id)
	{
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-17";
		messageBody["data"] = new JSONClass();
		messageBody["data"]["id"] = id;
		// The current tab's type goes with the id, so the purchase applies to the store on screen.
		messageBody["data"]["type"].AsInt = type;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//商店列表
	private void Php_36_16(EventData e)
	{
		setList((e.Data as JSONNode)["content"]["itemlist"] as JSONArray);
	}

	//兑换成功
	private void Php_36_17(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		JSONNode content = node["content"];
		// The contribution (worth) drops after a purchase, so the cached member info is replaced
		// before setList reads it for the label.
		_root.GuildInfo["teammemberinfo"] = content["teammemberinfo"];
		RewardData rewardData = new RewardData();
		rewardData.init(_root, content["rewards"]);
		SceneConfig.instance().show_systemTips("兑换成功");
		setList(content["itemlist"] as JSONArray);
	}

	private void setList(JSONArray list)
	{
		for(int i=0; i<itemList.Count; i++)
		{
			itemList[i].destroy();
		}
		itemList.Clear();
		for(int i=0, len = list.Count; i<len; i++)
		{
			Transform tf = UnityEngine.Object.Instantiate(Viewer.ShopItem) as Transform;
			tf.parent = Viewer.Grid.transform;
			tf.localPosition = Vector3.zero;
			tf.localScale = Vector3.one;
			GuildShopItem item = tf.GetComponent<GuildShopItem>();
			// init(_root) runs before initData on each cloned row.
			item.init(_root);
			item.initData(list[i], type);
			itemList.Add(item);
		}
		Viewer.Contribute.text = _root.GuildInfo["teammemberinfo"]["worth"];
		Viewer.Grid.Reposition();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_16");
		EventCenter.instance().remove(this, "Php_36_17");
	}
}
