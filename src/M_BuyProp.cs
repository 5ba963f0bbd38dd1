/*
 * Runs the quantity popup shared by shop purchases and arena exchanges. setShopInfo or
 * setArenaInfo sets the mode tag, limits and price; the plus and minus buttons recompute count and
 * total; confirm removes the popup and forwards shop id and count to M_Shop or M_Arena by tag.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_BuyProp : ModelBase {
	
	public V_BuyProp Viewer;
	
	public C_BuyProp Controler;

	private int shopId;
	private int nowCount;//一次购买个数
	private int maxbuynums;//最大可购买个数
	private int buynums;//已经购买个数
	/// <summary>
	/// Above zero, the unit price grows with purchases: the k-th unit bought overall costs
	/// min(maxratio, k) times price; zero means a flat price.
	/// </summary>
	private float maxratio;
	private int price;
	
	/// <summary>
	/// 1 for shop mode, 2 for arena exchange; chooses the receiver in on_propbuy_click.
	/// </summary>
	private int tag;

	public M_BuyProp () : base(){
		
	}
	
	public void init () {
		Viewer.BuyPropClose.onClick.Add(new EventDelegate(this, "on_prophide_click", new EventData(this,null)));
		Viewer.PropCancelBtn.onClick.Add(new EventDelegate(this, "on_prophide_click", new EventData(this,null)));
		Viewer.PropConfirmBtn.onClick.Add(new EventDelegate(this, "on_propbuy_click", new EventData(this,null)));
		Viewer.PropDecBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this,null,-1)));
		Viewer.PropDecTenBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this,null,-10)));
		Viewer.PropAddBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this,null,1)));
		Viewer.PropAddTenBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this,null,10)));
	}
	
	public void on_prophide_click(EventData e){
		_root.MVCManagerInc.del_control("C_BuyProp");
	}
	
	public void on_propbuy_click(EventData e){
		_root.MVCManagerInc.del_control("C_BuyProp");

		if(tag == 1){
			(_root.MVCManagerInc.get_model("C_Shop") as M_Shop).buy_prop(shopId, nowCount);
		}else if(tag == 2){
			(_root.MVCManagerInc.get_model("C_Arena") as M_Arena).getExchangeProp(shopId, nowCount);
		}
	}
	
	public void setShopInfo(JSONNode info){
		
		tag = 1;
		shopId = info["id"].AsInt;
		maxratio = info["maxratio"].AsFloat;
		maxbuynums = info["maxbuynums"].AsInt;
		buynums = info["buynums"].AsInt;
		price = info["gold"].AsInt;
		
		nowCount = 1;
		Viewer.BuyPropNums.text = "1";
		
		if(maxratio > 0){
			// The first unit's price counts earlier purchases: buynums 1 with maxratio 3 shows
			// twice the price.
			Viewer.PropPrice.text = (Mathf.Min(maxratio, buynums + 1) * price).ToString();
			
			Viewer.PropTipObj.SetActive(true);
		}else{
			Viewer.PropTipObj.SetActive(false);
			Viewer.PropPrice.text = price.ToString();
		}
		

		Viewer.PropName.text = info["name"];

		
		List<Goods> mGoods = _root.BagDataInc.getGoodsByItemId(info["item_id"].AsInt);
		string tips = "共拥有$X$个";
		string num;
		if(mGoods.Count == 0){
			num = "0";
		}else{
			num = mGoods[0].getCount().ToString();
		}
		Viewer.PropNums.text = tips.Replace("$X$", num);
		
	}
	
	public void setArenaInfo(JSONNode info){
		
		tag = 2;
		shopId = info["id"].AsInt;
		price = info["cost"].AsInt;
		
		// Arena mode uses counts as the limit, with nothing bought yet and a flat price.
		maxbuynums = info["counts"].AsInt;
		buynums = 0;
		maxratio = 0;
		
		nowCount = 1;
		Viewer.BuyPropNums.text = "1";
		Viewer.PropPrice.text = price.ToString();

		Viewer.PropName.text = info["name"];
		
		List<Goods> mGoods = _root.BagDataInc.getGoodsByItemId(info["itemid"].AsInt);
		string tips = "共拥有$X$个";
		string num;
		if(mGoods.Count == 0){
			num = "0";
		}else{
			num = mGoods[0].getCount().ToString();
		}
		Viewer.PropNums.text = tips.Replace("$X$", num);
	}
	
	/// <summary>
	/// Applies a step of -1, -10, +1 or +10, clamps the count to at least 1 and at most maxbuynums
	/// minus buynums, then prices it. With price 10, maxratio 3, buynums 1 and count 3, units cost
	/// 20, 30 and 30, total 80.
	/// </summary>
	public void on_propnumchange_click(EventData e){
		int addCount = (int)e.Data;
		nowCount += addCount;

		if(nowCount < 1){
			nowCount = 1;
		}else if(nowCount > maxbuynums - buynums){
			nowCount = (maxbuynums - buynums);
		}
		
		float allprice = 0;
		int tempbuynums = buynums;
		if(maxratio > 0){
			for (int i = 1; i <= nowCount; i++)
			{
				allprice += (Mathf.Min(maxratio, tempbuynums + 1) * price);
				tempbuynums++;
			}
		}else{
			allprice = nowCount * price;
		}

		Viewer.BuyPropNums.text = nowCount.ToString();
		Viewer.PropPrice.text = allprice.ToString();
	}
}
