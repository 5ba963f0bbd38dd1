/*
 * Model for one gift row in the shop list. setInfo keeps the server info, fills intro, icon and
 * reward data from the matching sg_item row, and greys the buy button once the limit is used. The
 * buy button forwards the info to C_Shop as giftBuyClick; the icon button opens a gift preview
 * with the reward data.
 */
using UnityEngine;
using SimpleJSON;
using System.Data;

public class M_ShopGift:ModelBase
{
	public V_ShopGift Viewer;
	public C_ShopGift Controler;
	
	private int index;
	
	private JSONNode giftinfo;
	private string rewarddata;
	
	public M_ShopGift()
	{
		
	}
	
	public void init()
	{
		Viewer.BuyBtn.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,null)));
		Viewer.IconBtn.onClick.Add(new EventDelegate(this,"on_IconBtn_click",new EventData(this,null)));
	}
	
	public void on_IconBtn_click(EventData e)
	{
		if(rewarddata!=string.Empty)
		{
			C_GiftPreview giftpreview=new C_GiftPreview();
			_root.MVCManagerInc.add_control("C_GiftPreview",giftpreview);
			giftpreview.Modeler.setRewardInfo(rewarddata);
			EventCenter.instance().asyn_send(this,"checkNextNode",null);
		}
	}
	
	public void setInfo(JSONNode info,int _index)
	{
		index=_index;
		giftinfo=info;
		// Each matching row overwrites the fields, and name and intro are also written back into
		// giftinfo so giftBuyClick carries them.
		string giftsql="SELECT * FROM sg_item WHERE id = "+info["item_id"].AsInt;
		SQLiteQuery query=new SQLiteQuery(_root.ConnDBInc.DB,giftsql);
		while (query.Step())
		{
			rewarddata=query.GetString("rewarddata");
			giftinfo["intro"]=query.GetString("intro");
			giftinfo["name"]=query.GetString("name");
			Viewer.Des.text=query.GetString("intro");
			Viewer.Icon.spriteName=query.GetString("icon1");
			int stars=query.GetInteger("stars");
			// Background tier is at least 2: stars 1 gives props_2, stars 4 gives props_4.
			Viewer.IconBg.spriteName="props_"+(stars>2?stars:2);
		}
		query.Release();

		Viewer.Name.text=(string)info["needvip"];
		Viewer.OriginalPrice.text=(string)info["originalgold"];
		Viewer.Price.text=(string)info["gold"];

		int maxbuynums=info["maxbuynums"].AsInt;
		int buynums=info["buynums"].AsInt;
		// Remaining purchases at or below zero, e.g. max 3 and bought 3, relabel the button with
		// text 10007 and grey it.
		if(maxbuynums-buynums<=0)
		{
			Viewer.BuyBtnLabel.text=_root.getLanguageByCode(10007);
			Viewer.Gray.ChangeGrey();
		}
	}
	
	public void on_click(EventData e)
	{
		_root.MVCManagerInc.send("C_Shop","giftBuyClick",giftinfo);
	}
}
