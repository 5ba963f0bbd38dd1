/*
 * Drives a two-tab screen that turns heroes and items passing initData's filters into rewards. The
 * tab-0 action sends server code 25-1 with up to five selected ids, and the tab-1 action sends
 * 25-2 with one id. initData sorts the candidates into dataList by tab and category. Selection
 * comes either from the type buttons' auto-fill or from the chooser window, which reports back
 * through confirmSelect and confirmSelectTab. Server replies arrive as the Php_25_1 and Php_25_2
 * events. Each reply stores the reward, plays an effect, removes the consumed entries from the
 * local list and refreshes the currency labels.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;

public class M_Refine :ModelBase{
	public V_Refine Viewer;
	public C_Refine Controler;
	
	//数据分类
	private System.Collections.ArrayList[,] dataList;
	
	//当前tab
	private int currentTab;
	
	//选中的物品
	private List<int> selectIndexList;
	/// <summary>
	/// Category whose list selectIndexList points into: 0 heroes, 1 equipment from getEquip, 2
	/// treasures from getTreasure, 3 goods from getFashion. It also picks which type button shows
	/// the swap label.
	/// </summary>
	private int selectCurrentTab;
	
	//换一组按钮文字
	private string changeLabels;
	//换一组开始下标
	private int changeStartIndex;
	
	/// <summary>
	/// Set by a server reply and read by setReward one second later, which then clears it;
	/// rewardWindowTitle travels the same way.
	/// </summary>
	private RewardData reward;
	/// <summary>
	/// Original text of each type button label, captured in addEventListener so that addBtnState
	/// and on_TypeAddBtns_click can restore it. The array is sized 4, so TypeAddBtns may have at
	/// most four entries.
	/// </summary>
	private string[] autoBtnLabels = new string[4];
	private string rewardWindowTitle;
	
	/// <summary>
	/// Order matters here. initData must fill dataList before any handler indexes it, and
	/// addEventListener must capture autoBtnLabels before clearSelectData calls addBtnState, which
	/// reads them.
	/// </summary>
	public void init()
	{
		// Indexed [main tab, category]. Category 0 gets a List<Hero> and categories 1 to 3 get a
		// List<Goods>, each stored as the only element of its ArrayList, so every reader takes
		// element [0] and casts it.
		dataList = new System.Collections.ArrayList[,]{
			{new System.Collections.ArrayList(),new System.Collections.ArrayList(),new System.Collections.ArrayList(),new System.Collections.ArrayList()},
			{new System.Collections.ArrayList(),new System.Collections.ArrayList(),new System.Collections.ArrayList(),new System.Collections.ArrayList()}
		};
		selectIndexList = new List<int>();
		
		changeLabels = "换一组";
		changeStartIndex = 0;
		currentTab = 0;
		selectCurrentTab = 0;
		setUserInfo();
		initData();
		
		addEventListener();
		
		clearSelectData();
	}
	
	private void addEventListener()
	{
		// ExplainCloseBtns is indexed with the same i, so it needs at least as many entries as
		// TabBtns. Each delegate carries its index as EventData.Data, which the handlers cast back
		// to int.
		int len = Viewer.TabBtns.Length;
		for(int i=0;i<len;i++){
			Viewer.TabBtns[i].onClick.Add(new EventDelegate(this,"on_TabBtn_click", new EventData(this,data:i)));
			Viewer.ExplainCloseBtns[i].onClick.Add(new EventDelegate(this,"on_ExplainCloseBtns_click", new EventData(this,data:i)));
		}
		
		len = Viewer.IconBtns.Length;
		for(int i=0;i<len;i++){
			Viewer.IconBtns[i].onClick.Add(new EventDelegate(this,"on_IconBtns_click", new EventData(this,data:i)));
		}
		
		len = Viewer.TypeAddBtns.Length;
		for(int i=0;i<len;i++){
			autoBtnLabels[i] = Viewer.TypeLabels[i].text;
			Viewer.TypeAddBtns[i].onClick.Add(new EventDelegate(this,"on_TypeAddBtns_click", new EventData(this,data:i)));
		}
		
		Viewer.IntroBtn.onClick.Add(new EventDelegate(this,"on_IntroBtn_click", new EventData(this)));
		Viewer.MysticShopBtn.onClick.Add(new EventDelegate(this,"on_MysticShopBtn_click", new EventData(this)));
		Viewer.RefineBtn.onClick.Add(new EventDelegate(this,"on_RefineBtn_click", new EventData(this)));
		Viewer.RebornBtn.onClick.Add(new EventDelegate(this,"on_RebornBtn_click", new EventData(this)));
		// The reborn slot's add button opens the same chooser as the tab-0 icon slots.
		Viewer.RebornAddBtn.onClick.Add(new EventDelegate(this,"on_IconBtns_click", new EventData(this)));
		// Server replies are delivered by event name to the same-named methods below; Destroy
		// unregisters both.
		EventCenter.instance().asyn_add(this,"Php_25_1");
		EventCenter.instance().asyn_add(this,"Php_25_2");
	}
	
	public void Destroy()
	{
		EventCenter.instance().remove(this,"Php_25_1");
		EventCenter.instance().remove(this,"Php_25_2");
	}
	
	public void on_MysticShopBtn_click(EventData e)
	{
		// Opens the WonderfulActivity controller and passes the fixed key "6" to returnActivity,
		// then sends checkNextNode.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["WonderfulActivity"]);
		(_root.MVCManagerInc.get_model("C_WonderfulActivity") as M_WonderfulActivity).returnActivity("6");
		EventCenter.instance().asyn_send(this,"checkNextNode",null);
	}
	
	private void setUserInfo()
	{
		// Copies copper, gold and strength from the cached user JSON into the labels. It runs at
		// init and again after each reply refreshes the purse.
		JSONNode obj = _root.UserInfo;
		Viewer.Copper.text = obj["copper"];
		Viewer.Gold.text = obj["gold"];
		Viewer.Power.text = obj["strength"];
	}
	
	public void on_RefineBtn_click(EventData e)
	{
		// An empty selection only shows a tip and sends nothing.
		if (selectIndexList.Count == 0) {
			SceneConfig.instance().show_systemTips("请选择需要炼化的精灵、装备或宝物");
			return;
		}
		// ids is filled in selection order; for example, selection [1,4] sends the back ids of
		// list entries 1 and 4.
		JSONArray ids = new JSONArray();
		int len = selectIndexList.Count;
		int index;
		string type=string.Empty;
		// The hero category always sends type "0". For goods, type is overwritten for each
		// selected item, so the request carries the type of the last one; all of them come from
		// the same category list.
		if (selectCurrentTab == 0) {
			type = "0";
			List<Hero> heroList = dataList[currentTab,selectCurrentTab][0] as List<Hero>; 
			for (int i=0; i<len; i++) {
				index = selectIndexList[i];
				ids[i] = heroList[index].getBackId();
			}
		}else{
			List<Goods> heroList = dataList[currentTab,selectCurrentTab][0] as List<Goods>;
			for (int i=0; i<len; i++) {
				index = selectIndexList[i];
				type = heroList[index].getType()+string.Empty; 
				ids[i] = heroList[index].getBackId();
			}
		}
		// The request shape is {code:"25-1", data:{type, ids:[...]}}, and the reply comes back as
		// the Php_25_1 event.
		JSONNode sendInfo = new JSONClass();
		sendInfo["code"] = "25-1";
		sendInfo["data"] = new JSONClass();
		sendInfo["data"]["type"] = type;
		sendInfo["data"]["ids"] = ids;
		
		_root.NetProxyInc.send_to_socket_php(sendInfo);
	}
	
	public void Php_25_1(EventData e)
	{
		// The reply content carries rewards, optional herolist and itemlist arrays, and purse.
		JSONNode backInfo = (e.Data as JSONNode)["content"];
		JSONNode rewardInfo = backInfo["rewards"];
		// reward and the title must be set before showEffect, because setReward reads both when it
		// fires a second later.
		reward=new RewardData();
		reward.init(_root,rewardInfo);
		
		rewardWindowTitle = "炼化成功";
		showEffect();
		
		JSONArray herolist = backInfo["herolist"] as JSONArray;
		JSONArray itemlist = backInfo["itemlist"] as JSONArray;
		// The as-casts yield null when an array is absent, so the global hero and bag refreshes
		// only run for lists the reply contains.
		if (herolist != null) {
			_root.heroService.refreshHeroList(herolist);	
		}
		if (itemlist != null) {
			_root.BagDataInc.analyseArrayDatas(itemlist , false);
		}
		// Removes the consumed entries from this screen's own list and clears the selection.
		refreshDataList(herolist,itemlist);
		_root.RefreshPurse(backInfo["purse"]);
		setUserInfo();
	}
	
	private void showEffect()
	{
		Viewer.EffectObj.SetActive(true);
		// Invoke calls setReward by name after one second, and the effect stays visible until
		// then.
		Invoke("setReward",1f);
	}
	
	private void setReward()
	{
		Viewer.EffectObj.SetActive(false);
		// Instantiates the reward window prefab under the NGUI root at zero position and unit
		// scale, then wires a new C_RewardWindow to it with the stored title and reward.
		Transform rewardMc = Instantiate(Viewer.RewardMC) as Transform;
		rewardMc.parent = _root.NGUIRoot;
		rewardMc.localPosition = Vector3.zero;
		rewardMc.localScale  =Vector3.one;
		
		C_RewardWindow rewardControl=new C_RewardWindow();
		_root.MVCManagerInc.add_control("C_RewardWindow",rewardControl);
		rewardControl.Build(rewardMc.gameObject,transform);
		rewardControl.Modeler.setTitle(rewardWindowTitle);
		rewardControl.Modeler.setInfo(reward);
		
		// Cleared so that the next reply builds a fresh RewardData.
		reward=null;
	}
	
	private void refreshDataList(JSONArray herolist,JSONArray itemlist)
	{
		// Entries are removed from the highest selection position down, so earlier removals never
		// shift later indices. This relies on an ascending list; for example, [1,3] removes index
		// 3 and then index 1. Auto-fill adds indices in rising order, and the chooser sorts its
		// list before sending it.
		int len = selectIndexList.Count;
		int index;
		if (selectCurrentTab == 0) {
			List<Hero> heroDataList = dataList[currentTab,selectCurrentTab][0] as List<Hero>;
			for (int i=len-1; i>=0; i--) {
				index = selectIndexList[i];
				heroDataList.RemoveAt(index);
			}
		}else{
			List<Goods> goodDataList = dataList[currentTab,selectCurrentTab][0] as List<Goods>;
			for (int i=len-1; i>=0; i--) {
				index = selectIndexList[i];
				goodDataList.RemoveAt(index);
			}
		}
		clearSelectData();
	}
	
	public void on_RebornBtn_click(EventData e)
	{
		if (selectIndexList.Count == 0) {
			SceneConfig.instance().show_systemTips("请选择需要炼化的精灵、装备或宝物");
			return;
		}
		string type, id;
		// Only the first selected entry is sent; on tab 1 the chooser keeps at most one.
		int index = selectIndexList[0];
		if (selectCurrentTab == 0) {
			type = "0";
			List<Hero> heroList = dataList[currentTab,selectCurrentTab][0] as List<Hero>;
			id = heroList[index].getBackId();
		}else{
			List<Goods> heroList = dataList[currentTab,selectCurrentTab][0] as List<Goods>;
			type = heroList[index].getType()+string.Empty;
			id = heroList[index].getBackId();
		}
		// The request shape is {code:"25-2", data:{type, id}}, answered by the Php_25_2 event.
		JSONNode sendInfo = new JSONClass();
		sendInfo["code"] = "25-2";
		sendInfo["data"] = new JSONClass();
		sendInfo["data"]["type"] = type;
		sendInfo["data"]["id"] = id;
		
		_root.NetProxyInc.send_to_socket_php(sendInfo);
	}
	
	public void Php_25_2(EventData e)
	{
		// Handled like Php_25_1, except the effect starts after the global hero and bag data are
		// refreshed. The reward window still opens one second after showEffect.
		JSONNode backInfo = (e.Data as JSONNode)["content"];
		//返还
		JSONNode rewardInfo = backInfo["rewards"];
		reward=new RewardData();
		reward.init(_root,rewardInfo);
		
		rewardWindowTitle = "重生成功";
		
		JSONArray herolist = backInfo["herolist"] as JSONArray;
		JSONArray itemlist = backInfo["itemlist"] as JSONArray;
		if (herolist != null) {
			_root.heroService.refreshHeroList(herolist);	
		}
		if (itemlist != null) {
			_root.BagDataInc.analyseArrayDatas(itemlist , false);
		}
		showEffect();
		refreshDataList(herolist,itemlist);
		
		_root.RefreshPurse(backInfo["purse"]);
		setUserInfo();
	}
	
	public void on_IntroBtn_click(EventData e)
	{
		// Each main tab has its own explain panel. Closing also uses currentTab, not the index
		// carried in e.Data.
		Viewer.ExplainObjs[currentTab].SetActive(true);
	}
	
	public void on_ExplainCloseBtns_click(EventData e)
	{
		Viewer.ExplainObjs[currentTab].SetActive(false);
	}
	
	//重置物品数据
	private void clearSelectData()
	{
		// Resetting the auto-fill cursor makes the next type-button click start from the first
		// entry.
		changeStartIndex = 0;
		selectIndexList.Clear();
		
		// Tab 0 has five icon slots, reset here to add placeholders. Tab 1 has one reborn slot,
		// whose cost resets to 0.
		if (currentTab == 0) {
			int len = Viewer.IconObjs.Length;
			for (int i=0; i<len; i++) {
				Viewer.IconObjs[i].SetActive(false);
				Viewer.IconAddObjs[i].SetActive(true);
			}
		}else{
			Viewer.RebornCost.text = "0";
			Viewer.RebornAddObj.SetActive(true);
			Viewer.RebornIconObj.SetActive(false);
		}
		
		//重置自动添加btn状态
		addBtnState();
	}
	
	private void addBtnState()
	{
		// The current category's button shows its original text when nothing is selected and the
		// swap label otherwise.
		if (selectIndexList.Count == 0) {
			Viewer.TypeLabels[selectCurrentTab].text = autoBtnLabels[selectCurrentTab];
		}else{
			Viewer.TypeLabels[selectCurrentTab].text = changeLabels;
		}
	}
	
	//分类btn
	public void on_TypeAddBtns_click(EventData e)
	{
		// e.Data is the category index. Switching category restarts paging at 0, while clicking
		// the same button again pages forward by five.
		int type = (int)e.Data;
		int old = selectCurrentTab;
		int oldIndex = changeStartIndex;
		if (type != selectCurrentTab) {
			changeStartIndex = 0;
			selectCurrentTab = type;
		}
		
		if (selectCurrentTab == 0) {
			List<Hero> heroDataList = dataList[currentTab,selectCurrentTab][0] as List<Hero>;
			int len = heroDataList.Count;
			// With an empty list, the previous category and cursor are restored, and the current
			// selection and slots are left as they were.
			if (len == 0) {
				SceneConfig.instance().show_systemTips("没有符合炼化条件的物品");
				selectCurrentTab = old;
				changeStartIndex = oldIndex;
				return;
			}
			selectIndexList.Clear();
			// Fills up to five slots from the cursor, advancing it once per slot even past the
			// end. With 7 entries, clicks show 0-4, then 5-6 plus three empty slots (the cursor
			// reaches 10 and wraps to 0), then 0-4 again.
			for (int i=0; i<5; i++) {
				if (changeStartIndex < len) {
					setHeroIcon(heroDataList[changeStartIndex],i);
					selectIndexList.Add(changeStartIndex);
				}else{
					Viewer.IconObjs[i].SetActive(false);
					Viewer.IconAddObjs[i].SetActive(true);
				}
				changeStartIndex ++;
			}
			if (changeStartIndex >= len) {
				changeStartIndex = 0;
			}
		}else{
			// Uses the same paging as the hero branch, over the chosen category's goods list.
			List<Goods> goodDataList = dataList[currentTab,selectCurrentTab][0] as List<Goods>;
			int len = goodDataList.Count;
			if (len == 0) {
				SceneConfig.instance().show_systemTips("没有符合炼化条件的物品");
				selectCurrentTab = old;
				changeStartIndex = oldIndex;
				return;
			}
			selectIndexList.Clear();
			for (int i=0; i<5; i++) {
				if (changeStartIndex < len) {
					setGoodIcon(goodDataList[changeStartIndex],i);
					selectIndexList.Add(changeStartIndex);
				}else{
					Viewer.IconObjs[i].SetActive(false);
					Viewer.IconAddObjs[i].SetActive(true);
				}
				changeStartIndex ++;
			}
			if (changeStartIndex >= len) {
				changeStartIndex = 0;
			}
		}
		// Restores the previous category's label first and then marks the current one. When both
		// are the same category, the second assignment wins.
		Viewer.TypeLabels[old].text = autoBtnLabels[old];
		Viewer.TypeLabels[selectCurrentTab].text = changeLabels;
	}
	
	private void setHeroIcon(Hero hero, int i)
	{
		//设置icon
		int stars = hero.getStars();
		// Fills icon slot i from hero atlases. The fixed background sprite is tinted by star
		// count, and the name is prefixed with the star colour string from _root.
		Viewer.IconSprites[i].atlas = Viewer.HeroAtlas;
		Viewer.IconBgSprites[i].atlas = Viewer.HeroBgAtlas;
		Viewer.IconBgSprites[i].spriteName = "officer_2";
		Viewer.IconSprites[i].spriteName = hero.getHeroIcon();
		Viewer.IconBgSprites[i].color = HeroUtil.bgColor(stars);
		Viewer.IconLabels[i].text = _root.getTextColorByStars(stars) + hero.getName();
		Viewer.IconObjs[i].SetActive(true);
		Viewer.IconAddObjs[i].SetActive(false);
	}
	
	private void setGoodIcon(Goods good, int i)
	{
		int stars = good.getStars();
		// Category 2 draws icons from GoodAtlas and the other goods categories from EquipAtlas.
		// The background is a star-dependent sprite reset to white, which undoes any tint
		// setHeroIcon left on the slot.
		if (selectCurrentTab == 2) {
			Viewer.IconSprites[i].atlas = Viewer.GoodAtlas;
		}else{
			Viewer.IconSprites[i].atlas = Viewer.EquipAtlas;
		}
		Viewer.IconBgSprites[i].atlas = Viewer.EquipBgAtlas;
		Viewer.IconBgSprites[i].color = Color.white;
		Viewer.IconSprites[i].spriteName = good.getSmallIcon();
		Viewer.IconBgSprites[i].spriteName = HeroUtil.getEquipIconBgSprite(stars);
		Viewer.IconLabels[i].text = _root.getTextColorByStars(stars) + good.getName();
		Viewer.IconObjs[i].SetActive(true);
		Viewer.IconAddObjs[i].SetActive(false);
	}

	//切换tab消息
	public void confirmSelectTab(int tab)
	{
		// Called through MVCManagerInc by the chooser when its category tab changes. The selection
		// is cleared because its indices belonged to the old category's list.
		selectCurrentTab = tab;
		clearSelectData();
	}

	//接收单选按钮消息
	public void confirmSelect(List<int> selectList)
	{
		// Adopts the chooser's sorted selection; addBtnState then shows the swap label if the
		// selection is not empty.
		selectIndexList = selectList;
		
		addBtnState();
		
		int len = selectIndexList.Count;
		// Tab 0 fills one slot per selected entry in order and resets the remaining slots; the
		// chooser caps the count at five.
		if (currentTab == 0) {
			if (selectCurrentTab == 0) {
				List<Hero> heroDataList = dataList[currentTab,selectCurrentTab][0] as List<Hero>;
				for (int i=0; i<len; i++) {
					int index = selectIndexList[i];
					setHeroIcon(heroDataList[index],i);
				}
			}else{
				List<Goods> goodDataList = dataList[currentTab,selectCurrentTab][0] as List<Goods>;
				for (int i=0; i<len; i++) {
					int index = selectIndexList[i];
					setGoodIcon(goodDataList[index],i);
				}
			}
			for (int i=len; i<Viewer.IconObjs.Length; i++) {
				Viewer.IconObjs[i].SetActive(false);
				Viewer.IconAddObjs[i].SetActive(true);
			}
		}else{
			// Tab 1 shows the reborn slot only for exactly one selection; any other count falls
			// back to the add placeholder.
			if (len == 1) {
				int index = selectIndexList[0];
				if (selectCurrentTab == 0) {
					List<Hero> heroDataList = dataList[currentTab,selectCurrentTab][0] as List<Hero>;
					Hero hero = heroDataList[index];
					int stars = hero.getStars();
					Viewer.RebornIcon.atlas = Viewer.HeroAtlas;
					Viewer.RebornIconBg.atlas = Viewer.HeroBgAtlas;
					Viewer.RebornIconBg.spriteName = "officer_2";
					Viewer.RebornIcon.spriteName = hero.getHeroIcon();
					Viewer.RebornIconBg.color = HeroUtil.bgColor(stars);
					Viewer.RebornName.text = _root.getTextColorByStars(stars) + hero.getName();
					float backLevel = hero.getForwardlevel();
					// Cost is (forward level + 1) × 10 × (stars − 3). For example, 5 stars at
					// forward level 2 gives 3 × 10 × 2 = 60. The forward level is held in a float,
					// so the label shows the float's ToString.
					Viewer.RebornCost.text = ((backLevel+1)*10*(stars-3)).ToString();
				}else{
					List<Goods> goodDataList = dataList[currentTab,selectCurrentTab][0] as List<Goods>;
					Goods good = goodDataList[index];
					int stars = good.getStars();
					if (selectCurrentTab == 2) {
						Viewer.RebornIcon.atlas = Viewer.GoodAtlas;
					} else {
						Viewer.RebornIcon.atlas = Viewer.EquipAtlas;
					}
					Viewer.RebornIconBg.atlas = Viewer.EquipBgAtlas;
					Viewer.RebornIconBg.color = Color.white;
					Viewer.RebornIcon.spriteName = good.getSmallIcon();
					Viewer.RebornIconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
					Viewer.RebornName.text = _root.getTextColorByStars(stars) + good.getName();
					// Types 1 and 14 cost a flat 50. Type 11 costs stars × 5 × (stars − 3), so 5
					// stars gives 50 and 4 stars gives 20. Any other type leaves the cost label
					// unchanged.
					int type = good.getType();
					if (type == 1) {//饰品
						Viewer.RebornCost.text = "50";
					}else if (type == 14) {//戒指
						Viewer.RebornCost.text = "50";
					}else if (type == 11) {//武器
						Viewer.RebornCost.text = (stars*5*(stars-3)).ToString();
					}
				}
				Viewer.RebornAddObj.SetActive(false);
				Viewer.RebornIconObj.SetActive(true);
			}else{
				Viewer.RebornAddObj.SetActive(true);
				Viewer.RebornIconObj.SetActive(false);
			}
		}
	}
	
	
	//物品icon btn
	public void on_IconBtns_click(EventData e)
	{
		// Creates a fresh chooser on each click and hands it dataList, both tab indices and the
		// current selection. The chooser answers through confirmSelect or confirmSelectTab.
		C_RefineChoose chooseControl = new C_RefineChoose();
		_root.MVCManagerInc.add_control("C_RefineChoose",chooseControl);
		chooseControl.Modeler.setInfo(dataList,currentTab,selectCurrentTab,selectIndexList);
	}
	
	//传承 更换
	public void on_TabBtn_click(EventData e)
	{
		// Clicking the tab that is already active does nothing.
		int change = (int)e.Data;
		if (change != currentTab) {
			//切换tab
			setTab(change);
			//设置重选物品制空
			clearSelectData();
		}
	}
	
	private void setTab(int selectTab)
	{
		// Saves the active tab's sprite name and label colour before overwriting them, then swaps
		// them with the new tab's, so the highlighted look moves to the new tab. The old tab's
		// content object is hidden and the new one shown.
		Color temp = Viewer.TabLabels[currentTab].color;
		string atlas = Viewer.TabSprites[currentTab].spriteName;
		
		//重置旧按钮
		Viewer.TabObjs[currentTab].SetActive(false);
		Viewer.TabSprites[currentTab].spriteName = Viewer.TabSprites[selectTab].spriteName;
		Viewer.TabLabels[currentTab].color = Viewer.TabLabels[selectTab].color;
		//重置被选中tab
		currentTab = selectTab;
		Viewer.TabSprites[currentTab].spriteName = atlas;
		Viewer.TabLabels[currentTab].color = temp;
		Viewer.TabObjs[currentTab].SetActive(true);
	}
	
	//初始化精灵数据
	private void initData()
	{
		// Each dataList cell receives exactly one list below, and every later reader relies on it
		// being element [0].
		List<Hero> normalList = new List<Hero>();//未进阶可炼化
		List<Hero> lowList = new List<Hero>();//突破可传承
		List<Goods> normalList_1 = new List<Goods>();//装备可炼化
		List<Goods> normalList_2 = new List<Goods>();//宝物可炼化
		List<Goods> lowList_1 = new List<Goods>();//强化可传承
		List<Goods> lowList_2 = new List<Goods>();//强化可传承
		List<Goods> lowList_3 = new List<Goods>();//未进阶时装
		List<Goods> lowList_4 = new List<Goods>();//强化时装
		
		BagData bagdata = _root.BagDataInc;
		//装备分类
		List<Goods> goodList = bagdata.getEquip();
		int len = goodList.Count;
		for (int i=0; i<len; i++) {
			Goods good = goodList[i];
			// Only equipment with hero id 0 qualifies. 3 or 4 stars go to tab 0, and 5 stars with
			// a strength level above 0 go to tab 1; other star counts are skipped.
			if (good.getHeroId() == 0) {
				int stars = good.getStars();
				if (stars == 3 || stars == 4) {
					normalList_1.Add(good);
				}else if (stars == 5 && good.getStrengthlevel() > 0) {
					lowList_1.Add(good);
				}
			}
		}
		dataList[0 ,1].Add(normalList_1);
		dataList[1,1].Add(lowList_1);
		
		//精灵分类
		List<Hero> herolist = _root.heroService.getAllHeros();
		len = herolist.Count;
		for (int i=0; i<len; i++) {
			// Heroes with a negative position and at least 4 stars qualify. Forward level 0 puts
			// one in tab 0 and strength level 2 or more puts it in tab 1, so a hero can appear in
			// both lists.
			if (herolist[i].getPosition() < 0 && herolist[i].getStars() >= 4) {
				if (herolist[i].getForwardlevel() == 0) {
					normalList.Add(herolist[i]);
				}
				if (herolist[i].getStrengthlevel() >= 2) {
					lowList.Add(herolist[i]);
				}
			}
		}
		dataList[0,0].Add(normalList);
		dataList[1,0].Add(lowList);
		
		//宝物分类
		goodList = bagdata.getTreasure(-1);
		len = goodList.Count;
		for (int i=0; i<len; i++) {
			Goods good = goodList[i];
			// For treasures with hero id 0, tab 0 takes 5 stars with quality exactly 16. Tab 1
			// takes at least 4 stars, strength level 2+ and quality 12+, so an item can land in
			// both.
			if (good.getHeroId() == 0) {
				int stars = good.getStars();
				int quality = good.getQuality();
				if (stars == 5 && quality == 16) {
					normalList_2.Add(good);
				}
				if (stars >= 4 && good.getStrengthlevel () >= 2 && quality >= 12) {
					lowList_2.Add(good);
				}
			}
		}
		dataList[0 ,2].Add(normalList_2);
		dataList[1,2].Add(lowList_2);
		//时装分类
		goodList = bagdata.getFashion();
		len = goodList.Count;
		for (int i=0; i<len; i++) {
			Goods good = goodList[i];
			// Every fashion item with hero id 0 goes to tab 0, and those with a strength level
			// above 0 also go to tab 1.
			if (good.getHeroId() == 0) {
				lowList_3.Add(good);
				if (good.getStrengthlevel() > 0) {
					lowList_4.Add(good);
				}
			}
		}
		dataList[0 ,3].Add(lowList_3);
		dataList[1,3].Add(lowList_4);
		
		//精灵排序符
		GoodSort goodSort = new GoodSort();
		// Sorts every list ascending for both tabs, using GoodSort for categories 1 to 3 and
		// HeroSort for category 0.
		HeroSort heroSort = new HeroSort();
		//排序
		for (int i=0; i<2; i++) {
			for (int j=1; j<4; j++) {
				(dataList[i,j][0] as List<Goods>).Sort(goodSort);
			}
			(dataList[i,0][0] as List<Hero>).Sort(heroSort);
		}
	}
	//物品排序
	public class GoodSort:IComparer<Goods>
	{
		/// <summary>
		/// Orders by stars, then by strength level, both ascending. Equal pairs return 0, and
		/// List.Sort does not keep their original relative order.
		/// </summary>
		public int Compare(Goods good1,Goods good2)
		{
			if (good1.getStars() > good2.getStars()) {
				return 1;
			}else if (good1.getStars() < good2.getStars()) {
				return -1;
			}
			if (good1.getStrengthlevel() > good2.getStrengthlevel()) {
				return 1;
			}else if (good1.getStrengthlevel() < good2.getStrengthlevel()) {
				return -1;
			}
			return 0;
		}
	}
	//精灵排序
	public class HeroSort:IComparer<Hero>
	{
		/// <summary>
		/// Applies the same ordering as GoodSort, to heroes.
		/// </summary>
		public int Compare(Hero hero1,Hero hero2)
		{
			if (hero1.getStars() > hero2.getStars()) {
				return 1;
			}else if (hero1.getStars() < hero2.getStars()) {
				return -1;
			}
			if (hero1.getStrengthlevel() > hero2.getStrengthlevel()) {
				return 1;
			}else if (hero1.getStrengthlevel() < hero2.getStrengthlevel()) {
				return -1;
			}
			return 0;
		}
	}
}
