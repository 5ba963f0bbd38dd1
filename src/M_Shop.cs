/*
 * Drives a three-tab shop: recruit cards, props and gift packs. init caches two texts, registers
 * replies 12-1 to 12-4, requests list "12-1" and wires the buttons. The 12-1 reply stores the
 * three lists and fills the tab, currencies, card prices and timers, fragment count and red
 * badges. Cards recruit through "12-2", props open a C_BuyProp dialog, and gifts confirm in a
 * panel and buy through "12-4". Each reply refreshes the purse and the affected view. shopList
 * holds the current tab's row controllers, and the two free-recruit countdowns are shared by
 * setCardInfo, setRedTips and timerCount.
 */
using UnityEngine;
using System.Collections;
using System;
using Holoville.HOTween;
using System.Collections.Generic;

public class M_Shop:ModelBase {
	
	public V_Shop Viewer;
	public C_Shop Controler;

	/// <summary>
	/// Index into Viewer.BtnsBg and BtnsButton; starts at 0, so tab 0 is treated as already
	/// selected.
	/// </summary>
	private int currentTab;
	
	/// <summary>
	/// Holds the controllers of the rows now in Viewer.Grid: C_ShopProp on tab 1, C_ShopGift on tab
	/// 2. Refreshes cast them by position.
	/// </summary>
	private ArrayList shopList;
	
	private SimpleJSON.JSONArray propDatas;
	private SimpleJSON.JSONArray giftDatas;
	
	private SimpleJSON.JSONArray cardDatas;
	
	/// <summary>
	/// Set by giftBuyClick and read by buy_gift, so the confirm button buys the gift last opened.
	/// </summary>
	private int shopId;
	
	/// <summary>
	/// Seconds left for card 1 (and card 2 on the next field); decremented once per timerCount
	/// tick, and at zero or below it counts as free in setRedTips.
	/// </summary>
	private int secondFreeseconds;//倒计时
	private int thirdFreeseconds;//倒计时
	
	private string tableText;//小时的文字
	private string freeTips;//免费招募时的提示
	
	/// <summary>
	/// Card chosen in on_card_click; Php_12_2 reads it to choose the herolist entry and the
	/// follow-up step.
	/// </summary>
	private int currentIndex;
	public M_Shop(){}
	
	/// <summary>
	/// freeTips is the label's starting text, captured before timerCount overwrites the label, and
	/// later restored when a countdown ends.
	/// </summary>
	public void init(){
		tableText = _root.getLanguageByCode(10011);
		freeTips = Viewer.MidCardTips.text;
		currentTab = 0;
		
		shopList = new ArrayList();
		EventCenter.instance().asyn_add (this,"Php_12_1");
		
		EventCenter.instance().asyn_add (this,"Php_12_2");
		
		EventCenter.instance().asyn_add (this,"Php_12_3");
		
		EventCenter.instance().asyn_add (this,"Php_12_4");
		
		get_shop_list();
		
		for(int i=0;i<Viewer.Btns.Length;i++){
			Viewer.Btns[i].onClick.Add(new EventDelegate(this,"on_TabBtn_click",new EventData(this,null,i)));
		}
		
		for(int i=0;i<Viewer.CardBtns.Length;i++){
			Viewer.CardBtns[i].onClick.Add(new EventDelegate(this,"on_card_click",new EventData(this,null,i)));
		}
		
		Viewer.RechargeBtn.onClick.Add(new EventDelegate(this,"on_recharge_click",new EventData(this)));
		Viewer.BuyPreviewBtn.onClick.Add(new EventDelegate(this,"on_preview_click",new EventData(this)));
		Viewer.GodCardClose.onClick.Add(new EventDelegate(this,"on_godhide_click",new EventData(this)));
		Viewer.OneGodCard.onClick.Add(new EventDelegate(this,"on_god_click",new EventData(this,null,1)));
		Viewer.TenGodCard.onClick.Add(new EventDelegate(this,"on_god_click",new EventData(this,null,10)));
		Viewer.BuyGiftClose.onClick.Add(new EventDelegate(this,"on_gifthide_click",new EventData(this)));
		Viewer.GiftCancelBtn.onClick.Add(new EventDelegate(this,"on_gifthide_click",new EventData(this)));
		Viewer.GiftConfirmBtn.onClick.Add(new EventDelegate(this,"on_giftbuy_click",new EventData(this)));
	}
	
	
	public void Destroy(){
		//注销事件
		EventCenter.instance().remove(this,"Php_12_1");
		EventCenter.instance().remove(this,"Php_12_2");
		EventCenter.instance().remove(this,"Php_12_3");
		EventCenter.instance().remove(this,"Php_12_4");
		
	}
	
	//武将数据
	private void get_shop_list(){
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass();
		send["code"] = "12-1";
		send["data"] = "";
		_root.NetProxyInc.send_to_socket_php(send,true);
	}
	//修改背景位置
	private void setCardPos(){
		int activeHeight = _root.NGUIRoot.GetComponent<UIRoot>().activeHeight;
		float Ratio = activeHeight/960f;
		Vector3 pos;
		if(Ratio > 1.0f){
			for(int i=0;i<Viewer.CardBtns.Length;i++){
				pos = Viewer.CardBtns[i].transform.localPosition;
				pos.y = pos.y*Ratio;
				Viewer.CardBtns[i].transform.localPosition = pos;
			}
			pos = Viewer.BuyPreviewBtn.transform.localPosition;
			pos.y = pos.y*Ratio;
			Viewer.BuyPreviewBtn.transform.localPosition = pos;
		}
	}
		
	public void Php_12_1(EventData e){
		SimpleJSON.JSONNode contents = (e.Data as SimpleJSON.JSONNode)["content"];
		propDatas = contents["itemlist"] as SimpleJSON.JSONArray;
		giftDatas = contents["giftlist"] as SimpleJSON.JSONArray;
		cardDatas = contents["herolist"] as SimpleJSON.JSONArray;
		
		setTab(0);
		setUserInfo();
		setCardInfo();
		setNeedGoodNum();
		setRedTips();
	}
	
	/// <summary>
	/// Shows the count of the first bag entry for item 60001, or "0" when the bag has none.
	/// </summary>
	private void setNeedGoodNum(){
		List<Goods> templist = _root.BagDataInc.getGoodsByItemId(60001);//检测是否直接拥有碎片
		if(templist.Count == 0){
			Viewer.FirstCardTips.text = "0";
		}else{
			Viewer.FirstCardTips.text = templist[0].getCount().ToString();
		}
	}
	
	/// <summary>
	/// Reads herolist entries 1 and 2, so the list needs at least three entries. The repeating
	/// timer is started at most once. A price stays visible only while its countdown is positive,
	/// i.e. while that recruit is not free.
	/// </summary>
	private void setCardInfo(){
		secondFreeseconds = cardDatas[1]["freeremainseconds"].AsInt;
		thirdFreeseconds = cardDatas[2]["freeremainseconds"].AsInt;
		int tempGold = cardDatas[1]["gold"].AsInt;
		Viewer.MidCardPrice.text = tempGold.ToString();
		if(secondFreeseconds > 0){
			if(!IsInvoking("timerCount")){
				InvokeRepeating("timerCount",0f,1f);
			}
			Viewer.MidCardPrice.gameObject.SetActive(true);
		}else{
			Viewer.MidCardPrice.gameObject.SetActive(false);
		}
		if(thirdFreeseconds > 0){
			if(!IsInvoking("timerCount")){
				InvokeRepeating("timerCount",0f,1f);
			}
			Viewer.GodCardPrice.gameObject.SetActive(true);
		}else{
			Viewer.GodCardPrice.gameObject.SetActive(false);
		}
		tempGold = cardDatas[2]["gold"].AsInt;
		Viewer.GodCardPrice.text = tempGold.ToString();
	}
	
	
	/// <summary>
	/// Badge 1 counts free cards (0 to 2). Badge 2 counts gifts whose needvip the player meets and
	/// that still have buys left. Example: vip 3, needvip 2, maxbuynums 5 and buynums 5 leave 0
	/// buys, so that gift is not counted.
	/// </summary>
	private void setRedTips(){
		
		int temp = 0;
		
		if(secondFreeseconds <= 0){
			temp +=1;
		}
		if(thirdFreeseconds <= 0){
			temp +=1;
		}
		if(temp > 0){//免费武将
			Viewer.RedTips1.text = temp.ToString();
			Viewer.RedTips1.gameObject.SetActive(true);
		}else{
			Viewer.RedTips1.gameObject.SetActive(false);
		}
		
		int len = giftDatas.Count;//大礼包
		temp = 0;
		int vipLevel = _root.UserInfo["vip"].AsInt;
		for(int i=0;i<len;i++){
			if(vipLevel >= giftDatas[i]["needvip"].AsInt && (giftDatas[i]["maxbuynums"].AsInt-giftDatas[i]["buynums"].AsInt)>0)
			{
				temp += 1;
			}
		}
		if(temp > 0){
			Viewer.RedTips2.text = temp.ToString();
			Viewer.RedTips2.gameObject.SetActive(true);
		}else{
			Viewer.RedTips2.gameObject.SetActive(false);
		}
	}
	
	private void setUserInfo(){
		SimpleJSON.JSONNode userData = _root.UserInfo;
		Viewer.Copper.text = userData["copper"];
		Viewer.Gold.text = userData["gold"];
		Viewer.Power.text = userData["strength"];
	}
	
	private void get_card(int id,int count){
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass();
		send["code"] = "12-2";
		send["data"] = new SimpleJSON.JSONClass();
		send["data"]["store_id"] = id.ToString();
		send["data"]["count"] = count.ToString();
		_root.NetProxyInc.send_to_socket_php(send,true);
	}
	
	/// <summary>
	/// Updates the purse, then reuses the open C_ShopCard model or creates the control. It replaces
	/// herolist before showing the result for currentIndex and recomputing the timers. Card 2
	/// closes its panel and card 0 refreshes the fragment count; badges are then recounted and
	/// "checkNextNode" is sent.
	/// </summary>
	public void Php_12_2(EventData e){
		SimpleJSON.JSONNode contents = (e.Data as SimpleJSON.JSONNode)["content"];
		_root.RefreshPurse(contents["purse"]);
		setUserInfo();
		RewardData rewData = new RewardData();
		rewData.init(_root, contents["rewards"]);
		M_ShopCard data = _root.MVCManagerInc.get_model("C_ShopCard") as M_ShopCard;
		if(data == null){
			C_ShopCard data_type = new C_ShopCard();
			_root.MVCManagerInc.add_control("C_ShopCard",data_type);
			data = data_type.Modeler;
		}
		
		
		cardDatas = contents["herolist"] as SimpleJSON.JSONArray;
		data.setInfo(rewData.getRewardHeros(),cardDatas[currentIndex],currentIndex);
		
		setCardInfo();
		if(currentIndex == 2){//刷新
			Viewer.GodCardObj.SetActive(false);
		}else if(currentIndex == 0){
			setNeedGoodNum();
		}
		setRedTips();
		EventCenter.instance().asyn_send(this,"checkNextNode",null);
	}
	
	public void buy_prop(int shop_id,int nowCount){
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass();
		send["code"] = "12-3";
		send["data"] = new SimpleJSON.JSONClass();
		send["data"]["store_id"] = shop_id.ToString();
		send["data"]["count"] = nowCount.ToString();
		_root.NetProxyInc.send_to_socket_php(send,true);
	}
	
	/// <summary>
	/// Replaces itemlist and rewrites the existing rows in place instead of rebuilding them.
	/// </summary>
	public void Php_12_3(EventData e){
		SceneConfig.instance().show_systemTips("购买成功");
		SimpleJSON.JSONNode contents = (e.Data as SimpleJSON.JSONNode)["content"];
		propDatas = contents["itemlist"] as SimpleJSON.JSONArray;
		
		refreshPropList();
		
		SimpleJSON.JSONNode rewardList = contents["rewards"];
		RewardData rewReward = new RewardData();
		rewReward.init(_root,rewardList);
		
		_root.RefreshPurse(contents["purse"]);
		setUserInfo();
	}
	
	//购买礼包
	private void buy_gift(){
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass();
		send["code"] = "12-4";
		send["data"] = new SimpleJSON.JSONClass();
		send["data"]["store_id"] = shopId.ToString();;
		_root.NetProxyInc.send_to_socket_php(send,true);
	}
	
	/// <summary>
	/// Replaces giftlist and rewrites rows; badges are recounted because remaining buys changed.
	/// </summary>
	public void Php_12_4(EventData e){
		SceneConfig.instance().show_systemTips("购买成功");
		SimpleJSON.JSONNode contents = (e.Data as SimpleJSON.JSONNode)["content"];
		giftDatas = contents["giftlist"] as SimpleJSON.JSONArray;
		refreshGiftList();
		
		SimpleJSON.JSONNode rewardList = contents["rewards"];
		RewardData rewReward = new RewardData();
		rewReward.init(_root,rewardList);
		
		_root.RefreshPurse(contents["purse"]);
		setUserInfo();
		
		setRedTips();
	}

	/// <summary>
	/// Runs every second. A counter at zero or above is shown and then decremented, so it displays
	/// down to 0 and shows the free tip from the tick after. Example: a start of 2 shows 2, 1 and
	/// 0, then the free tip on the fourth tick. Once both counters are negative, CancelInvoke stops
	/// every invoke on this behaviour.
	/// </summary>
	private void timerCount(){
		if(secondFreeseconds < 0 && thirdFreeseconds < 0){
			Viewer.MidCardTips.text = freeTips;
			Viewer.GodCardTips.text = freeTips;
			Viewer.MidCardPrice.gameObject.SetActive(false);
			Viewer.GodCardPrice.gameObject.SetActive(false);
			CancelInvoke();
		}else{
			if(secondFreeseconds >= 0){
				Viewer.MidCardTips.text = "[00ff00]"+StringUtil.getFormatTime(secondFreeseconds)+"[ffffff]"+tableText;
				secondFreeseconds -- ;
			}else{
				Viewer.MidCardTips.text = freeTips;
				Viewer.MidCardPrice.gameObject.SetActive(false);
			}
			
			if(thirdFreeseconds >= 0){
				Viewer.GodCardTips.text = "[00ff00]"+StringUtil.getFormatTime(thirdFreeseconds)+"[ffffff]"+tableText;
				thirdFreeseconds -- ;
			}else{
				Viewer.GodCardTips.text = freeTips;
				Viewer.GodCardPrice.gameObject.SetActive(false);
			}
		}
	}
	
	public void on_recharge_click(EventData e){
		EventCenter.instance().asyn_send(this,"checkNextNode",null);
		SceneConfig.instance().show_systemTips("功能暂未开放！");
	}
	
	/// <summary>
	/// Cards 0 and 1 recruit one immediately. Card 2 opens a panel with one and ten prices
	/// (gold×10), where the free marker replaces the single price when its countdown is not
	/// positive.
	/// </summary>
	public void on_card_click(EventData e){
		currentIndex = (int)e.Data;
		int id = cardDatas[currentIndex]["id"].AsInt;
		
		if(currentIndex == 2){
			Viewer.GodCardObj.SetActive(true);
			int freeTime = cardDatas[2]["freeremainseconds"].AsInt;
			int gold = cardDatas[2]["gold"].AsInt;
			Viewer.OneGodPrice.text = gold.ToString();
			Viewer.TenGodPrice.text = (gold*10).ToString();
			
			if(freeTime > 0){
				Viewer.GodFreeObj.SetActive(false);
				Viewer.OneGodPrice.gameObject.SetActive(true);
			}else{
				Viewer.GodFreeObj.SetActive(true);
				Viewer.OneGodPrice.gameObject.SetActive(false);
			}
			// % binds before -, so this is rednums − (buynums mod 10). Example: rednums 10 and
			// buynums 23 give 7.
			Viewer.GodNums.text = (cardDatas[2]["rednums"].AsInt - cardDatas[2]["buynums"].AsInt%10).ToString();
		}else{
			get_card(id,1);
		}
	}
	
	/// <summary>
	/// The count, 1 or 10, comes from the EventData bound in init.
	/// </summary>
	public void on_god_click(EventData e){
		int num = (int)e.Data;
		int id = cardDatas[2]["id"].AsInt;
		get_card(id,num);
	}
	
	public void on_giftbuy_click(EventData e){
		buy_gift();
	}
	
	public void on_godhide_click(EventData e){
		Viewer.GodCardObj.SetActive(false);
	}

	
	public void on_gifthide_click(EventData e){
		Viewer.BuyGiftObj.SetActive(false);
	}
	
	public void on_preview_click(EventData e){
		C_ShopPreview c = new C_ShopPreview();
		_root.MVCManagerInc.add_control("C_ShopPreview",c);
	}
	
	/// <summary>
	/// Spawns a buy dialog under BuyPropItemParent, registers it as C_BuyProp, then builds it and
	/// passes it the prop data.
	/// </summary>
	public void propBuyClick(SimpleJSON.JSONNode info){
		Transform item = UnityEngine.Object.Instantiate(Viewer.BuyPropItem) as Transform;
		item.parent = Viewer.BuyPropItemParent;
		item.localPosition = Vector3.zero;
		item.localScale = Vector3.one;
		C_BuyProp c = new C_BuyProp();
		_root.MVCManagerInc.add_control("C_BuyProp",c);
		c.Build(item.gameObject,transform);
		c.Modeler.setShopInfo(info);
	}
	
	/// <summary>
	/// Fills the confirmation panel; its confirm button then buys the gift with this shopId.
	/// </summary>
	public void giftBuyClick(SimpleJSON.JSONNode info){
		shopId = info["id"].AsInt;
		Viewer.GiftName.text = info["name"];
		Viewer.GiftIntro.text = info["intro"];
		Viewer.GiftPrice.text = info["gold"];
		Viewer.GiftVip.text = info["needvip"];
		Viewer.BuyGiftObj.SetActive(true);
	}
	
	/// <summary>
	/// The view changes only when a different tab is clicked. Tab 0 destroys the rows and shows the
	/// cards, while tabs 1 and 2 hide the cards and rebuild the list. "checkNextNode" is sent even
	/// for the current tab.
	/// </summary>
	public void on_TabBtn_click(EventData e){
		int newTab = (int)e.Data;
		if(currentTab != newTab){//当前页签不是按钮点击的页签
			setTab(newTab);
			switch(newTab){
				case 0://展示武将数据
					cleanControls();
					Viewer.CardObj.SetActive(true);
					Viewer.CardObj1.SetActive(true);
					break;
				case 1://道具
					Viewer.CardObj.SetActive(false);
					Viewer.CardObj1.SetActive(false);
					StartCoroutine(propListInit());
					break;
				case 2:
					Viewer.CardObj.SetActive(false);
					Viewer.CardObj1.SetActive(false);
					StartCoroutine(giftListInit());
					break;
			}
		}
		//发送关闭消息
		EventCenter.instance().asyn_send(this,"checkNextNode",null);
	}
	
	/// <summary>
	/// Swaps sprite names between the old and new tab, so the selected look moves. Example: with
	/// tab0 "sel" and tab1 "norm", setTab(1) leaves tab0 "norm" and tab1 "sel".
	/// </summary>
	private void setTab(int selectTab){
		string normalSprite = Viewer.BtnsBg[currentTab].spriteName;
		string selectSprite = Viewer.BtnsBg[selectTab].spriteName;
		Viewer.BtnsBg[currentTab].spriteName = selectSprite;
		Viewer.BtnsButton[currentTab].normalSprite = selectSprite;
		currentTab = selectTab;
		Viewer.BtnsBg[currentTab].spriteName = normalSprite;
		Viewer.BtnsButton[currentTab].normalSprite = normalSprite;
	}
	
	
	/// <summary>
	/// Destroys every row controller before clearing the list, so no row outlives a tab change.
	/// </summary>
	private void cleanControls(){
		int count = shopList.Count;
		ControlBase controler;
		for(int i=0;i<count;i++){
			controler = shopList[i] as ControlBase;
			controler.Destroy();
		}
		shopList.Clear();
	}
	
	/***
	 * 当前表数据一样，数目一样的时候刷新数据
	 * */
	private void refreshPropList(){
		int len = shopList.Count;
		SimpleJSON.JSONNode info;
		C_ShopProp temp;
		for(int i=0;i<len;i++){
			info = propDatas[i];
			temp = shopList[i] as C_ShopProp;
			temp.Modeler.setInfo(info,i);
		}
	}
	private void refreshGiftList(){
		int len = shopList.Count;
		SimpleJSON.JSONNode info;
		C_ShopGift temp;
		for(int i=0;i<len;i++){
			info = giftDatas[i];
			temp = shopList[i] as C_ShopGift;
			temp.Modeler.setInfo(info,i);
		}
	}
	
	/// <summary>
	/// Rebuilds the prop rows at a cell height of 195, lays them out, and waits a frame before
	/// resetting the scroll. It then moves the grid and waits another frame before the slide-in.
	/// </summary>
	private IEnumerator propListInit(){
		cleanControls();
		int _len = propDatas.Count;
		for(int i=0;i<_len;i++){
			SimpleJSON.JSONNode _info = propDatas[i];
			Transform temp = UnityEngine.Object.Instantiate(Viewer.PropItem) as Transform;
			temp.name = i.ToString();
			temp.parent = Viewer.Grid.transform;
			temp.localPosition = new Vector3(0f,0f,0f);
			temp.localScale = new Vector3(1f,1f,1f);
			C_ShopProp tempControl = new C_ShopProp();
			tempControl.Build(temp.gameObject,transform);
			tempControl.Modeler.setInfo(_info,i);
			shopList.Add(tempControl);
		}
		Viewer.Grid.cellHeight = 195f;
		Viewer.Grid.Reposition();
		yield return new WaitForEndOfFrame();
		Viewer.Scrollview.ResetPosition();
		
		// Moves the grid 640 left; rows tween to local x 640, so they end at net x 0.
		Viewer.Grid.transform.localPosition = new Vector3(-640f,0f,0f);
		yield return new WaitForEndOfFrame();
		palyAnimation();
	}
	
	private IEnumerator giftListInit(){
		cleanControls();
		int _len = giftDatas.Count;
		for(int i=0;i<_len;i++){
			SimpleJSON.JSONNode _info = giftDatas[i];
			Transform temp = UnityEngine.Object.Instantiate(Viewer.GiftItem) as Transform;
			temp.name = i.ToString();
			temp.parent = Viewer.Grid.transform;
			temp.localPosition = new Vector3(0f,0f,0f);
			temp.localScale = new Vector3(1f,1f,1f);
			C_ShopGift tempControl = new C_ShopGift();
			tempControl.Build(temp.gameObject,transform);
			tempControl.Modeler.setInfo(_info,i);
			shopList.Add(tempControl);
		}
		Viewer.Grid.cellHeight = 190f;
		Viewer.Grid.Reposition();
		yield return new WaitForEndOfFrame();
		Viewer.Scrollview.ResetPosition();
		
		Viewer.Grid.transform.localPosition = new Vector3(-640f,0f,0f);
		yield return new WaitForEndOfFrame();
		palyAnimation();
	}
	
	
	/// <summary>
	/// The first eight rows slide in over 0.3s, each delayed 0.08s×index, so row 7 starts at 0.56s.
	/// Later rows snap to place at once.
	/// </summary>
	private void palyAnimation(){
		int len = shopList.Count;
		Transform temp;
		for(int i=0;i<len;i++){
			temp = (shopList[i] as ControlBase).ViewerGameObj.transform;
			if(i<8){
				HOTween.To(temp.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(640f,temp.localPosition.y,0f)).Ease(EaseType.EaseOutQuad).Delay(0.08f*i));
			}else{
				temp.localPosition = new Vector3(640f,temp.localPosition.y,0f);
			}
		}
	}
}
