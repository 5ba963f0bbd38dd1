/*
 * Offers a way out when the player lacks stamina or endurance. init registers three server replies
 * and requests the shop list. The 12-1 reply looks up the store entry for the chosen item and
 * either closes the control or has the controller build the view. The view's buttons buy one
 * potion (12-3) or use one from the bag (13-8), and each reply refreshes the price or owned count
 * shown. setItemId must run before the shop reply is handled, because that reply matches on
 * item_id.
 */
using UnityEngine;

public class M_NotEnoughTips : ModelBase {
		
	public V_NotEnoughTips Viewer;
	public C_NotEnoughTips Controler;
	
	private int item_id;
	private SimpleJSON.JSONNode info;
	
	private int ownNums;
	private string tipStr;
	
	public void init ()
	{
		// These listeners are removed in Destroy, which the controller calls during teardown.
		EventCenter.instance ().asyn_add (this, "Php_12_1");
		EventCenter.instance ().asyn_add (this, "Php_12_3");
		EventCenter.instance ().asyn_add (this, "Php_13_8");
		
		get_shop_list ();
	}
		
	public void Destroy ()
	{		
		EventCenter.instance ().remove (this, "Php_12_1");
		EventCenter.instance ().remove (this, "Php_12_3");
		EventCenter.instance ().remove (this, "Php_13_8");
	}
	
	public void addEventListener ()
	{
		Viewer.BuyBtn.onClick.Add (new EventDelegate (this, "on_buy_click", new EventData (this, null)));
		Viewer.UseBtn.onClick.Add (new EventDelegate (this, "on_use_click", new EventData (this, null)));
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
	}
	
	public void setItemId (int code)
	{
		// Codes other than 1012 and 1013 leave item_id and tipStr unchanged.
		if (code == 1012)
		{
			item_id = 10032;
			tipStr = "您的"
				+ "体"
				+ "力"
				+ "不足，\n"
				+ "使"
				+ "用"
				+ "体"
				+ "力"
				+ "药"
				+ "剂"  
				+ "可"
				+ "以"
				+ "恢"
				+ "复"
				+ "体"
				+ "力";
				
		} else if (code == 1013)
		{
			item_id = 10042;
			tipStr = "您的"
				+ "耐"
				+ "力"
				+ "不足，\n"
				+ "使"
				+ "用"
				+ "耐"
				+ "力"
				+ "药"
				+ "剂"  
				+ "可"
				+ "以"
				+ "恢"
				+ "复"
				+ "耐"
				+ "力";
		}
		
	}
	
	private void get_shop_list ()
	{
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass ();
		send ["code"] = "12-1";
		send ["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php (send, true);
	}
	
	public void Php_12_1 (EventData e)
	{
		SimpleJSON.JSONArray itemdatas = (e.Data as SimpleJSON.JSONNode) ["content"] ["itemlist"] as SimpleJSON.JSONArray;
		
		setInfo (itemdatas);
		// No store entry matched item_id, so the prompt is removed without ever building a view.
		if (info == null)
		{
			_root.MVCManagerInc.del_control ("C_NotEnoughTips");
		} else
		{
			// The view must exist before setUIInfo and setOwnGoodNum write to it, so showView has
			// to come first.
			Controler.showView ();
			setUIInfo ();
			setOwnGoodNum ();
		}
	}
	
	
	/// <summary>
	/// Keeps the first entry whose item_id matches. If none matches, info keeps its previous value,
	/// which is null on the first call.
	/// </summary>
	private void setInfo (SimpleJSON.JSONArray itemdatas)
	{
		int len = itemdatas.Count;
		for (int i = 0; i < len; i++)
		{
			if (itemdatas [i] ["item_id"].AsInt == item_id)
			{
				info = itemdatas [i];
				break;
			}
		}
	}
	
	public void Php_12_3 (EventData e)
	{
		SceneConfig.instance ().show_systemTips ("购买成功");
		
		SimpleJSON.JSONNode t_data = (e.Data as SimpleJSON.JSONNode) ["content"];
		// Reloads the store entry from the reply so the next price reflects the updated buynums.
		setInfo (t_data ["itemlist"] as SimpleJSON.JSONArray);
		SimpleJSON.JSONNode r_node = t_data ["rewards"];
		RewardData _reward = new RewardData ();
		_reward.init (_root, r_node);
		
		_root.RefreshPurse (t_data ["purse"]);
		
		setUIInfo ();
		setOwnGoodNum ();
		
		// Tells other listeners to refresh user info now that the purse has changed.
		EventCenter.instance ().send (this, "setUserInfo");
	}
	
	public void Php_13_8 (EventData e)
	{
		SimpleJSON.JSONNode t_data = (e.Data as SimpleJSON.JSONNode) ["content"];
		_root.BagDataInc.analyseArrayDatas (t_data ["itemlist"] as SimpleJSON.JSONArray, false);
		SimpleJSON.JSONNode r_node = t_data ["rewards"];
		
		RewardData _reward = new RewardData ();
		_reward.init (_root, r_node);
		
		
		SimpleJSON.JSONNode _increment = r_node ["resource"] ["increment"];
		
		int _endurance = _increment ["endurance"].AsInt;
		int _physical = _increment ["physical"].AsInt;
		
		// Each positive increment gets its own tip, and zero values show nothing.
		if (0 < _physical)
		{
			SceneConfig.instance ().show_systemTips (string.Format ("{0}{1}{2}", "恭喜你获得", _physical, "体力"));
		}
		
		if (0 < _endurance)
		{
			SceneConfig.instance ().show_systemTips (string.Format ("{0}{1}{2}", "恭喜你获得", _endurance, "耐力"));
		}
		
		setOwnGoodNum ();
	}
	
	public void on_buy_click (EventData e)
	{
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass ();
		send ["code"] = "12-3";
		send ["data"] = new SimpleJSON.JSONClass ();
		// Buys exactly one unit, identified by the store entry's id rather than the item id.
		send ["data"] ["store_id"].AsInt = info ["id"].AsInt;
		
		send ["data"] ["count"].AsInt = 1;
		_root.NetProxyInc.send_to_socket_php (send, true);
	}
	
	public void on_use_click (EventData e)
	{			
		// ownNums comes from the last setOwnGoodNum call. At zero, a shortage tip is shown and
		// nothing is sent.
		if (ownNums > 0)
		{
			SimpleJSON.JSONNode send = new SimpleJSON.JSONClass ();
			send ["code"] = "13-8";
			send ["data"] = new SimpleJSON.JSONClass ();
			
			System.Collections.Generic.List<Goods> goodsdata = _root.BagDataInc.getGoodsByItemId (item_id);
			
			// Only the first bag entry for the item is used, which matches setOwnGoodNum reading
			// its count from that same entry.
			send ["data"] ["user_item_id"] = goodsdata [0].getBackId ();
			send ["data"] ["count"].AsInt = 1;
			
			_root.NetProxyInc.send_to_socket_php (send, true);
			
		} else
		{
			SceneConfig.instance ().show_systemTips ("数量不足");
		}
	}
	
	public void on_close_click (EventData e)
	{
		_root.MVCManagerInc.del_control ("C_NotEnoughTips");
		
	}
	
	private void setUIInfo ()
	{
		float maxratio = info ["maxratio"].AsFloat;
		int buynums = info ["buynums"].AsInt;
		int gold = info ["gold"].AsInt;
		
		// Above 1, the price scales with the number already bought, capped at maxratio times gold.
		// With maxratio 3 and gold 50, the price is 100 after one purchase (min(3, 2) × 50) and
		// 150 from the third purchase on. At or below 1, the flat gold price is shown.
		if (maxratio > 1f)
		{
			float totalprice = Mathf.Min (maxratio, buynums + 1) * gold;

			Viewer.CostGold.text = totalprice.ToString ();
		} else
		{
			Viewer.CostGold.text = gold.ToString ();
		}
		
		string sql = "SELECT * FROM sg_item WHERE id = " + info ["item_id"].AsInt;
		SQLiteQuery search = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		while (search.Step ())
		{
			// Only the last '|'-separated field of rewarddata is appended to the name, so a value
			// like a|b|20 shows as name： +20.
			string[] rewarddatas = search.GetString ("rewarddata").Split ("|" [0]);
			Viewer.Name.text = search.GetString ("name") + "： +" + rewarddatas [rewarddatas.Length - 1];
			Viewer.Icon.spriteName = search.GetString ("icon1");
			
			int star = search.GetInteger ("stars");
			Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite (star);
		}
		search.Release ();
		
		Viewer.Content.text = tipStr;
	}
	
	private void setOwnGoodNum ()
	{
		System.Collections.Generic.List<Goods> goodsdata = _root.BagDataInc.getGoodsByItemId (item_id);
		
		// With no bag entry, zero is owned, and on_use_click's check then refuses to use anything.
		if (goodsdata.Count == 0)
		{
			ownNums = 0;
			Viewer.OwnNums.text = "0";
			
		} else
		{
			ownNums = goodsdata [0].getCount ();
			Viewer.OwnNums.text = ownNums.ToString ();
		}
	}
}
