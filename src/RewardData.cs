/*
 * Holds one reward payload, split into herolist, itemlist and resource, and turns it into display
 * nodes for the reward popup. init must run first: it stores the parts, pushes heroes and items
 * into the hero service and the bag, and writes the final resource totals into _root.UserInfo. The
 * getters then build lists of uniform nodes, tagged by type, from resource.last and from local
 * SQLite rows.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class RewardData  {

		MainCore _root;
		JSONArray herolist;
		JSONArray itemlist;
		JSONNode resource;

		public RewardData ()
		{
		}
	
		//奖励弹框所用的数据
		public void init(MainCore root, JSONNode rewards){
			_root = root;
			// The as casts leave a list null when its key is missing or is not an array, and the
			// later null checks rely on that.
			herolist = rewards["herolist"] as JSONArray;
			itemlist = rewards["itemlist"] as JSONArray;
			resource = rewards["resource"];
			if(null != herolist){
				_root.heroService.refreshHeroList(herolist);
			}
			if(null != itemlist){
				_root.BagDataInc.analyseArrayDatas(itemlist, false);
			}
			setUserinfo();

		}

		/// <summary>
		/// Returns true when either list exists. With neither list, it returns true only if
		/// resource.increment has zero endurance and zero physical. Example: no lists and increment
		/// physical 50 gives false; no lists and 0/0 gives true; no lists and no resource gives
		/// false.
		/// </summary>
		public bool showPanel(){
			if(null == herolist && null == itemlist){
				if(null != resource){
					JSONNode TempInfo = resource["increment"];
					int TempEndurance = TempInfo["endurance"].AsInt;
					int TempPhysical = TempInfo["physical"].AsInt;
					if(TempEndurance == 0 && TempPhysical == 0){
						return true;
					}
				}
				return false;
			}
			return true;
		}

		//刷新个人信息此次可能会获得的体力/耐力
		void setUserinfo(){
			// Only keys present in resource.final overwrite UserInfo, and the others keep their
			// values. RefreshUserInfo is still broadcast even when final holds none of the keys.
			if(resource != null){
				JSONNode final = resource["final"];
				JSONNode userinfo = _root.UserInfo;
				if(final["copper"] != null){
					userinfo["copper"] = final["copper"];
				}
				if(final["gold"] != null){
					userinfo["gold"] = final["gold"];
				}
				if(final["exp"] != null){
					userinfo["exp"] = final["exp"];
				}
				if(final["herosoul"] != null){
					userinfo["herosoul"] = final["herosoul"];
				}
				if(final["jadesoul"] != null){
					userinfo["jadesoul"] = final["jadesoul"];
				}
				if(final["endurance"] != null){
					userinfo["endurance"] = final["endurance"];
				}
				if(final["physical"] != null){
					userinfo["physical"] = final["physical"];
				}
				if(final["vip"] != null){
					userinfo["vip"] = final["vip"];
				}
				_root.UserInfo = userinfo;
				EventCenter.instance().asyn_send(this, "RefreshUserInfo", userinfo);
			}
		}

		//需要弹出的 奖励资源提示信息 count = "-" + 需要扣除的资源
		//JSONNode数据
		//icon,iconbg,tips,count,type(1、material  2、resource  3、item   4、hero)
		public JSONNode getRewardResourceInfo(){
			// Falls back to an empty node when there is no resource.
			JSONNode temp = new JSONClass();
			if(resource != null){
				temp = resource["increment"];
			}
			return temp;
		}

		//简单数据格式
		JSONNode getResource(string type,string icon,string iconbg,int stars,string name ,string count,JSONNode mInfo = null){
			JSONNode temp = new JSONClass();
			temp["type"] = type;
			temp["icon"] = icon;
			temp["iconbg"] = iconbg;
			temp["stars"].AsInt = stars;
			// The name gets a colour prefix chosen from stars; the currency entries always pass 5.
			temp["name"] = _root.getTextColorByStars(stars)+name;
			temp["count"] = count;
			temp["info"] = mInfo;
			return temp;
		}

		//点击查看新物品获得详情 
		public List<JSONNode> getRewardResource(){
			// Adds one node for each positive currency in resource.last, in the order copper,
			// gold, herosoul, jadesoul, prestige; zero or missing values are left out.
			List<JSONNode> tempList = new List<JSONNode>();
			if(resource != null){
				JSONNode tem = resource["last"];
				if(tem["copper"] != null && tem["copper"].AsInt > 0){
					tempList.Add(getResource("1","yinbi_xiao","props_2",5,_root.getLanguageByCode(10014),tem["copper"],null));
				}
				if(tem["gold"] != null && tem["gold"].AsInt > 0){
					tempList.Add(getResource("1","jinbi_xiao","props_5",5,_root.getLanguageByCode(10015),tem["gold"],null));
				}
				if(tem["herosoul"] != null && tem["herosoul"].AsInt > 0){
					tempList.Add(getResource("1","jianghun","props_5",5,_root.getLanguageByCode(10017),tem["herosoul"],null));
				}
				if(tem["jadesoul"] != null && tem["jadesoul"].AsInt > 0){
					tempList.Add(getResource("1","soul_jade","props_5",5,_root.getLanguageByCode(10018),tem["jadesoul"],null));
				}
				if(tem["prestige"] != null && tem["prestige"].AsInt > 0){
					tempList.Add(getResource("1","shengwang","props_3",5,"声望",tem["prestige"],null));
				}
			}
			return tempList;
		}

		//点击查看新物品获得详情 增量数据
		public List<JSONNode> getSpecialRewardResource(){
			List<JSONNode> tempList = new List<JSONNode>();
			if(resource != null){
				JSONNode tem = resource["last"];
				if(tem["physical"] != null && tem["physical"].AsInt > 0){
					JSONNode tp = new JSONClass();
					tp["type"] = "1";
					tp["final"] = resource["final"]["physical"];
					tp["last"] = tem["physical"];
					tempList.Add(tp);
				}
			}
			return tempList;
		}

		//点击查看获取新物品详情
		public List<JSONNode> getRewardItems(){
			// Runs one query per entry, and the id goes through AsInt, so the SQL text always
			// holds an integer. Each previous query is released before the next one, and the last
			// in finally. Items with no sg_item row are skipped.
			List<JSONNode> tempList = new List<JSONNode>();
			if(itemlist != null){
				string sqlCmd;
				SQLiteQuery sqlQuery=null;
				try{
					int tempL = itemlist.Count;
					for(int i = 0 ; i < tempL ; i ++){
						sqlCmd="SELECT * FROM sg_item WHERE id = "+itemlist[i]["item_id"].AsInt;
						if (sqlQuery!=null){ sqlQuery.Release(); sqlQuery=null; }
						sqlQuery=new SQLiteQuery(_root.ConnDBInc.DB,sqlCmd);
						if(sqlQuery.Step())
						{
							JSONNode sampleData = sqlQuery.GetOneData();	
							int stars = sampleData["stars"].AsInt;
							string iconbg = HeroUtil.getEquipIconBgSprite(stars);
							tempList.Add(getResource("3",sampleData["icon1"],iconbg,stars,sampleData["name"],itemlist[i]["quantity"],sampleData));
						}
					}
				}
				finally{
					if (sqlQuery!=null){
						sqlQuery.Release();
					}
				}
			}
			return tempList;
		}
	
		//点击查看英雄详情
		public List<JSONNode> getRewardHeros(){
			List<JSONNode> tempList = new List<JSONNode>();
			if(herolist != null){
				string sqlCmd;
				SQLiteQuery sqlQuery=null;
				try{
					int tempL = herolist.Count;
					for(int i = 0 ; i < tempL ; i ++){
						sqlCmd="SELECT * FROM sg_hero WHERE id = "+herolist[i]["hero_id"].AsInt;
						if (sqlQuery!=null){ sqlQuery.Release(); sqlQuery=null; }
						sqlQuery=new SQLiteQuery(_root.ConnDBInc.DB,sqlCmd);
						if(sqlQuery.Step())
						{
							JSONNode sampleData = sqlQuery.GetOneData();	
							int stars = sampleData["stars"].AsInt;
							// Heroes use headpic as the icon with a fixed officer_2 background,
							// whereas an item's background depends on its stars.
							tempList.Add(getResource("4",sampleData["headpic"],"officer_2",stars,sampleData["name"],herolist[i]["quantity"],sampleData));
						}
					}
				}
				finally{
					if (sqlQuery!=null){
						sqlQuery.Release();
					}
				}
			}
			return tempList;
		}

	}
