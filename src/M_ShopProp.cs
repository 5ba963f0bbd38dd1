/*
 * Model for one prop row in the shop. setInfo computes the displayed price, fills name,
 * description and icon from sg_item, and shows the remaining purchase count. The buy button sends
 * the stored info, now carrying the item name, to C_Shop as propBuyClick.
 */
using System;
using UnityEngine;
using SimpleJSON;
using System.Data;

public class M_ShopProp:ModelBase
{
	public V_ShopProp Viewer;
	public C_ShopProp Controler;
	
	private int index;
	
	private JSONNode propinfo;
	
	public M_ShopProp()
	{
		
	}
	
	public void init()
	{
		Viewer.BuyBtn.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,null)));
	}

	public void setInfo(JSONNode info,int _index)
	{
		index=_index;
		propinfo=info;

		float ratio=info["maxratio"].AsFloat;
		int buynums=info["buynums"].AsInt;
		int gold=info["gold"].AsInt;
		// With maxratio above 1 the price rises with each purchase, capped at maxratio times gold.
		// Gold 20 with 2 bought gives 60 at ratio 5 and 40 at ratio 2.
		if(ratio>1)
		{
			Viewer.Price.text=(Mathf.Min(ratio,buynums+1)*gold).ToString();
		}
		else
		{
			Viewer.Price.text=gold.ToString();
		}

		string propsql="SELECT * FROM sg_item WHERE id = "+info["item_id"].AsInt;
		SQLiteQuery propquery=new SQLiteQuery(_root.ConnDBInc.DB,propsql);
		while (propquery.Step())
		{
			propinfo["name"]=propquery.GetString("name");
			Viewer.Name.text=propquery.GetString("name");
			Viewer.Des.text=propquery.GetString("intro");
			Viewer.Icon.spriteName=propquery.GetString("icon1");
			int stars=propquery.GetInteger("stars");
			Viewer.IconBg.spriteName="props_"+(stars>2?stars:2);
		}
		propquery.Release();

		int maxbuynums=info["maxbuynums"].AsInt;
		// maxbuynums 0 shows no limit text; otherwise $X$ in text 10006 becomes max minus bought.
		if(maxbuynums==0)
		{
			Viewer.MaxNumTip.text=string.Empty;
		}
		else
		{
			Viewer.MaxNumTip.text=_root.getLanguageByCode(10006).Replace("$X$",(maxbuynums-buynums).ToString());
		}
	}

	public void on_click(EventData e)
	{
		_root.MVCManagerInc.send("C_Shop","propBuyClick",propinfo);
	}
}
