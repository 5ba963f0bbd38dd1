/*
 * Drives the arena screen and its three tabs: arena list, ranking list and prestige exchange shop.
 * Selecting a different tab sends a 28-x request through the PHP socket proxy, and the matching
 * Php_28_x handler, registered by name with EventCenter in init and removed in Destroy, refills
 * the one shared grid. Both list builders first destroy the row controllers kept in controlList,
 * so only one tab's rows exist at a time. Exchange rows call back into propExchangeClick, whose
 * popup confirm ends in getExchangeProp and a Php_28_3 refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class M_Arena : ModelBase {
	
	public V_Arena Viewer;
	
	public C_Arena Controler;
	
	/// <summary>
	/// A row's line-up button sets this just before requesting another player's squad; Php_18_20
	/// acts only while it is true and clears it, so 18-20 replies not started here are ignored.
	/// </summary>
	public bool viewOtherSquadListen;
	
	private int currentTab;
	
	private List<ControlBase> controlList;
	
	public M_Arena () : base(){

	}
	
	public void init () {
		controlList = new List<ControlBase>();
		
		// Tab 0 (arena list) layout; on_TabBtn_click repeats these same four settings for case 0.
		currentTab = 0;
		Viewer.Des.SetActive(true);
		Viewer.CountDown.gameObject.SetActive(true);
		Viewer.LuckyRankBtn.gameObject.SetActive(false);
		Viewer.ExchangePrestige.gameObject.SetActive(false);
		
		for (int i = 0; i < Viewer.TabBtns.Length; i++) {
			// Each tab button carries its index i as event data, which on_TabBtn_click casts back
			// to int.
			Viewer.TabBtns[i].onClick.Add(new EventDelegate(this, "on_TabBtn_click", new EventData(this,null,i)));
		}
		Viewer.BackBtn.onClick.Add(new EventDelegate(this, "on_BackBtn_click", new EventData(this,null)));
		Viewer.LuckyRankBtn.onClick.Add(new EventDelegate(this, "on_LuckyRankBtn_click", new EventData(this,null)));
		Viewer.LuckyRankCloseBtn.onClick.Add(new EventDelegate(this, "on_LuckyRankCloseBtn_click", new EventData(this,null)));
		
		// Handlers are registered before getArenaList below so its 28-5 reply has a receiver;
		// Destroy removes the same six names.
		EventCenter.instance().asyn_add(this,"Php_28_1");
		EventCenter.instance().asyn_add(this,"Php_28_2");
		EventCenter.instance().asyn_add(this,"Php_28_3");
		EventCenter.instance().asyn_add(this,"Php_28_4");
		EventCenter.instance().asyn_add(this,"Php_28_5");
		EventCenter.instance().asyn_add(this,"Php_18_20");
		
		setUserInfo();
		getArenaList();
	}
	
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_28_1");
		EventCenter.instance().remove(this,"Php_28_2");
		EventCenter.instance().remove(this,"Php_28_3");
		EventCenter.instance().remove(this,"Php_28_4");
		EventCenter.instance().remove(this,"Php_28_5");
		EventCenter.instance().remove(this,"Php_18_20");
	}
	
	private void setUserInfo(){
		JSONNode info = _root.UserInfo;
		Viewer.Copper.text = info["copper"];
		Viewer.Gold.text = info["gold"];
		Viewer.Power.text = info["strength"];
		Viewer.ExchangePrestige.text = info["prestige"];
	}
	
	//获取幸运排行
	private void getLuckyRanking(){
		JSONNode _info = new JSONClass();
		_info["code"] = "28-1";
		_info["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// Opens another player's squad view, once per line-up click, because the flag is cleared
	/// before building.
	/// </summary>
	private void Php_18_20(EventData _v){
		if(!this.viewOtherSquadListen)
			return;
		this.viewOtherSquadListen = false;
		C_Squad _squad = new C_Squad();
		_squad.BuildViewOtherSquad();
		_squad.ViewOtherModeler.initData(_v.Data as JSONNode);
	}
	
	/// <summary>
	/// Fills the lucky-ranking panel: y_lucky rows go to the Last* labels, t_lucky rows to the Now*
	/// labels, and slots from the array length up to 10 are blanked, so with 3 entries slots 3 to 9
	/// are emptied before the panel is shown.
	/// </summary>
	public void Php_28_1(EventData e){
		JSONNode content = ((JSONNode)e.Data)["content"];
		JSONArray ary = content["y_lucky"] as JSONArray;
		int len = ary.Count;
		int i = 0;
		for(; i < len; i++)
		{
			Viewer.LastRanking[i].text = ary[i]["yranking"];
			Viewer.LastRankName[i].text = ary[i]["userinfo"]["nickname"];
			Viewer.LastRankReward[i].text = ary[i]["luckyReward"];
		}
		for(; i < 10; i++)
		{
			Viewer.LastRanking[i].text = string.Empty;
			Viewer.LastRankName[i].text = string.Empty;
			Viewer.LastRankReward[i].text = string.Empty;
		}
		
		ary = content["t_lucky"] as JSONArray;
		len = ary.Count;
		i = 0;
		for(; i < len; i++)
		{
			Viewer.NowRanking[i].text = ary[i]["tranking"];
			Viewer.NowRankReward[i].text = ary[i]["luckyReward"];
		}
		for(; i < 10; i++)
		{
			Viewer.NowRanking[i].text = string.Empty;
			Viewer.NowRankReward[i].text = string.Empty;
		}
		
		Viewer.LuckyRankObj.SetActive(true);
	}
	
	//获取兑换列表
	private void getExchangeList(){
		JSONNode _info = new JSONClass();
		_info["code"] = "28-2";
		_info["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// Uses a coroutine so the scroll view reset in initExchangeList can wait until the end of the
	/// frame.
	/// </summary>
	public void Php_28_2(EventData e){
		JSONArray exStrArray = (e.Data as JSONNode)["content"] as JSONArray;
		StartCoroutine(initExchangeList(exStrArray));
	}
	
	//兑换
	public void getExchangeProp(int id, int nums){
		JSONNode _info = new JSONClass();
		_info["code"] = "28-3";
		_info["data"] = new JSONClass();
		_info["data"]["shopid"].AsInt = id;
		_info["data"]["nums"].AsInt = nums;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// Exchange result: rebuilds the list from refresh, shows a tip with the first reward's count
	/// ($X$) and name ($N$) when there is any reward, then refreshes the purse and user labels.
	/// </summary>
	public void Php_28_3(EventData e){
		JSONNode con = (e.Data as JSONNode)["content"];
		StartCoroutine(initExchangeList(con["refresh"] as JSONArray));
		
		RewardData reward = new RewardData();
		reward.init(_root, con["rewards"]);
		List<JSONNode> jn_list = reward.getRewardItems();
		if (jn_list.Count > 0)
		{
			string name = jn_list[0]["name"];
			string count = jn_list[0]["count"];
			string tips = "兑换成功，获得$X$个$N$";
			tips = tips.Replace("$X$", count).Replace("$N$", name);
			SceneConfig.instance().show_systemTips(tips);
		}
		
		_root.RefreshPurse(con["purse"]);
		setUserInfo();
	}

	//获取竞技场排名
	private void getArenaRanking(){
		JSONNode _info = new JSONClass();
		_info["code"] = "28-4";
		_info["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// Ranking-tab reply: same header as Php_28_5, but rows get mType 2, which in M_ArenaItem hides
	/// the fight button and colors ranks 1 to 3.
	/// </summary>
	public void Php_28_4(EventData e){
		JSONNode con = (e.Data as JSONNode)["content"];
		Viewer.Ranking.text = con["my"]["tranking"];
		Viewer.Prestige.text = con["my"]["prestige"];
		Viewer.ExchangePrestige.text = con["my"]["prestige"];
		StartCoroutine(initArenaList(con["top"] as JSONArray, con["my"]["tranking"].AsInt, 2));
	}
	
	//获取竞技场信息
	private void getArenaList(){
		JSONNode _info = new JSONClass();
		_info["code"] = "28-5";
		_info["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// Arena-list reply: rows get mType 1 and my rank, so M_ArenaItem can tint my own row and hide
	/// its fight button.
	/// </summary>
	public void Php_28_5(EventData e){
		JSONNode con = (e.Data as JSONNode)["content"];
		Viewer.Ranking.text = con["my"]["tranking"];
		Viewer.Prestige.text = con["my"]["prestige"];
		Viewer.ExchangePrestige.text = con["my"]["prestige"];
		StartCoroutine(initArenaList(con["top"] as JSONArray, con["my"]["tranking"].AsInt, 1));
	}
	
	public void on_BackBtn_click(EventData e){
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
	}
	
	public void on_LuckyRankBtn_click(EventData e){
		getLuckyRanking();
	}
	
	public void on_LuckyRankCloseBtn_click(EventData e){
		Viewer.LuckyRankObj.SetActive(false);
	}

	/// <summary>
	/// Opens the popup at the NGUI root's origin, registered as C_BuyProp so its close and confirm
	/// handlers can remove it by that name, and loads it in arena mode via setArenaInfo.
	/// </summary>
	public void propExchangeClick(JSONNode info)
	{
		Transform m_mc = Instantiate(Viewer.ExchangeProp) as Transform;
		m_mc.parent = _root.NGUIRoot.transform;
		m_mc.localPosition = Vector3.zero;
		m_mc.localScale = Vector3.one;

		C_BuyProp _control = new C_BuyProp();
		_root.MVCManagerInc.add_control("C_BuyProp" , _control);
		_control.Build (m_mc.gameObject, transform);
		_control.Modeler.setArenaInfo(info);
	}
	
	/// <summary>
	/// Destroys every row controller, then detaches the grid's children so Reposition lays out only
	/// new rows; DetachChildren only unparents them.
	/// </summary>
	private void cleanList()
	{
		int len = controlList.Count;
		for (int i = 0; i < len; i++)
		{
			ControlBase control = controlList[i];
			control.Destroy();
		}
		controlList.Clear();
		Viewer.Grid.transform.DetachChildren();
	}
	
	/// <summary>
	/// Each row is a fresh ArenaItem prefab inside the grid with its own C_ArenaItem whose model
	/// sits under this object; the scroll view resets only after waiting for the end of the frame.
	/// </summary>
	private IEnumerator initArenaList(JSONArray datas, int rank, int mType){
		cleanList();
		
		int len = datas.Count;
		Transform parentMc = Viewer.Grid.transform;
		for (int i = 0; i < len; i++)
		{
			Transform tempMc = Instantiate(Viewer.ArenaItem) as Transform;
			tempMc.parent = parentMc;
			tempMc.localPosition = Vector3.zero;
			tempMc.localScale = Vector3.one;
			C_ArenaItem tempControl = new C_ArenaItem();
			tempControl.Build(tempMc.gameObject, transform);
			tempControl.Modeler.setInfo(datas[i], rank, mType);
			controlList.Add(tempControl);
		}
		Viewer.Grid.Reposition();
		yield return new WaitForEndOfFrame();
		Viewer.ScrollView.ResetPosition();
	}
	
	private IEnumerator initExchangeList(JSONArray datas){
		cleanList();
		
		int len = datas.Count;
		int nowlevel = _root.UserInfo["level"].AsInt;
		Transform parentMc = Viewer.Grid.transform;
		for (int i = 0; i < len; i++)
		{
			Transform tempMc = Instantiate(Viewer.ExchangeItem) as Transform;
			tempMc.parent = parentMc;
			tempMc.localPosition = Vector3.zero;
			tempMc.localScale = Vector3.one;
			C_ArenaExchange tempControl = new C_ArenaExchange();
			tempControl.Build(tempMc.gameObject, transform);
			tempControl.Modeler.setInfo(datas[i], nowlevel);
			controlList.Add(tempControl);
		}
		Viewer.Grid.Reposition();
		yield return new WaitForEndOfFrame();
		Viewer.ScrollView.ResetPosition();
	}
	
	public void on_TabBtn_click(EventData e){
		int tabValue = (int)e.Data;
		if(currentTab != tabValue) {
			setTab(tabValue);
			switch (tabValue) {
			case 0:
				getArenaList();
				Viewer.Des.SetActive(true);
				Viewer.CountDown.gameObject.SetActive(true);
				Viewer.LuckyRankBtn.gameObject.SetActive(false);
				Viewer.ExchangePrestige.gameObject.SetActive(false);
				break;
			case 1:
				getArenaRanking();
				Viewer.Des.SetActive(true);
				Viewer.CountDown.gameObject.SetActive(false);
				Viewer.LuckyRankBtn.gameObject.SetActive(true);
				Viewer.ExchangePrestige.gameObject.SetActive(false);
				break;
			case 2:
				getExchangeList();
				Viewer.Des.SetActive(false);
				Viewer.CountDown.gameObject.SetActive(false);
				Viewer.LuckyRankBtn.gameObject.SetActive(false);
				Viewer.ExchangePrestige.gameObject.SetActive(true);
				break;
			}
		}
	}
	
	/// <summary>
	/// Swaps looks between tabs: the new tab takes the old tab's sprite and color, the old tab
	/// takes the new one's. From tab 0 to 2, tab 0 gets tab 2's look and tab 2 gets tab 0's saved
	/// look.
	/// </summary>
	private void setTab(int selectTab){
		Color tempColor = Viewer.TabLabels[currentTab].color;
		string spriteName = Viewer.TabSprites[currentTab].spriteName;
		
		Viewer.TabSprites[currentTab].spriteName = Viewer.TabSprites[selectTab].spriteName;
		Viewer.TabLabels[currentTab].color = Viewer.TabLabels[selectTab].color;
				
		// Updated between the two writes: the earlier writes target the old tab, the later ones
		// the new tab.
		currentTab = selectTab;
		Viewer.TabSprites[currentTab].spriteName = spriteName;
		Viewer.TabLabels[currentTab].color = tempColor;
	}
}
