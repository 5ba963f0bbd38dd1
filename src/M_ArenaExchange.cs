/*
 * Fills one exchange-shop row from a server entry plus a local SQLite lookup, and decides whether
 * the player's level lets the row's button open the quantity popup. setInfo must run before any
 * click, since it stores the entry and the level result that on_ExchangeBtn_click reads.
 */
using UnityEngine;
using SimpleJSON;

public class M_ArenaExchange : ModelBase {
	
	public V_ArenaExchange Viewer;
	
	public C_ArenaExchange Controler;
	
	private int needlevel;
	private bool canExchange;
	private JSONNode info;
	
	public M_ArenaExchange () : base(){

	}
	
	public void init () {
		Viewer.ExchangeBtn.onClick.Add(new EventDelegate(this, "on_ExchangeBtn_click", new EventData(this,null)));
	}
	
	public void setInfo(JSONNode mInfo, int level){
		info = mInfo;
		
		// itemtype 4 is looked up in sg_hero, any other value in sg_item, by itemid.
		int type = info["itemtype"].AsInt;
		string mTable = "sg_item";
		if(type == 4)
			mTable = "sg_hero";
		string sql = "SELECT * FROM " + mTable + " WHERE id = " + info["itemid"].AsInt;
		SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		if(query.Step ()){
			JSONNode temp = query.GetOneData();
			// Written back into the entry because M_BuyProp.setArenaInfo reads info["name"] for
			// the popup title.
			info["name"] = temp["name"];
			Viewer.Prestige.text = info["cost"];
			Viewer.Name.text = temp["name"];
			Viewer.Content.text = temp["intro"];
			
			int stars = temp["stars"].AsInt;
			// Icon style follows the looked-up row's own type: 1 uses the equipment atlas, 15 the
			// hero atlas with a star-tinted background, anything else keeps the current atlases.
			type = temp["type"].AsInt;
			if(type == 1){
				Viewer.Icon.atlas = Viewer.EquipAtlas;
				Viewer.Icon.spriteName = temp["icon1"];
				Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
			}else if(type == 15){
				Viewer.Icon.atlas = Viewer.HeroAtlas;
				Viewer.Icon.spriteName = temp["headpic"];
				Viewer.IconBg.atlas = Viewer.HeroBgAtlas;
				Viewer.IconBg.spriteName = "officer_2";
				Viewer.IconBg.color = HeroUtil.bgColor(stars);
			}else{
				Viewer.Icon.spriteName = temp["icon1"];
				Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
			}
		}
		
		Viewer.Nums.text = info["nums"];
		needlevel = info["level"].AsInt;
		if(needlevel > level){
			canExchange = false;
			Viewer.LevelLimit.text = needlevel.ToString();
		}else{
			canExchange = true;
			Viewer.LevelLimit.gameObject.SetActive(false);
		}

		int exchangeType = info["exchangetype"].AsInt;
		string tips;
		string count = info["counts"];
		if(exchangeType == 1) {
			tips = "今日可兑换$X$次";
		} else {
			tips = "总共可兑换$X$次";
		}
		Viewer.NumTips.text = tips.Replace("$X$", count);
	}
	
	public void on_ExchangeBtn_click(EventData e){
		if(canExchange){
			(_root.MVCManagerInc.get_model("C_Arena") as M_Arena).propExchangeClick(info);
		}else{
			string tips = "该物品需要人物等级达到$X$级才可兑换";
			SceneConfig.instance().show_systemTips(tips.Replace("$X$", needlevel.ToString()));
		}
	}
}
