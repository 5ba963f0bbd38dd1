/*
 * Drives the two-tab bag screen, where tab 0 shows bag type 10 and tab 1 shows bag type 11. init
 * registers the server reply handlers and button callbacks, then BagInit fills the visible grid
 * from BagDataInc, reusing item controllers built earlier and hiding the surplus ones. btnType is
 * the shared state that ties tab highlighting, capacity text, selling and expansion to the current
 * tab. Using a good sends code 13-8 and expanding sends 13-2; their replies, Php_13_8 and
 * Php_13_2, refresh the cached data and rebuild or recount the open tab. Destroy removes the two
 * reply handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class M_Bag : ModelBase {
	public V_Bag Viewer;
	public C_Bag Controler;

	/// <summary>
	/// Maps the tab index held in btnType to a bag type: index 0 gives 10 and index 1 gives 11.
	/// on_Sell_Click and Php_13_8 read it this way.
	/// </summary>
	private int[]		equipType	=new int[]{10,11};//大背包类型(10道具背包，11宝物背包)
	private string[]	btnLabel	=new string[]{"道具","宝物"};
	/// <summary>
	/// Item controllers created so far for each tab. The lists only grow: entries beyond the
	/// current item count are hidden rather than destroyed, so rows are reused across rebuilds.
	/// </summary>
	private List<C_EquipBagItem> daojuList;
	private List<C_EquipBagItem> baowuList;
	
	/// <summary>
	/// Current tab, 0 or 1. BagInit and initBtnMenus set it, and the sell, expand, reply and
	/// capacity code read it.
	/// </summary>
	private int			btnType;
	/// <summary>
	/// Number of goods shown by the last build of each tab. The slide-in coroutines loop up to
	/// these counts, and refreshBagCapacity displays daojunum.
	/// </summary>
	private int			daojunum;
	private int			baowunum;

	public void init(){
		EventCenter.instance().asyn_add(this,"Php_13_8");
		EventCenter.instance().asyn_add(this,"Php_13_2");
		// Each menu button passes its index as a string in the event name, and on_BtnMenuClick
		// parses it back.
		for(int i=0;i<2;i++){
			Viewer.BtnMenuM[i].onClick.Add(new EventDelegate(this,"on_BtnMenuClick",new EventData(this,"" + i)));
		}
		Viewer.SellBtn.onClick.Add(new EventDelegate(this,"on_Sell_Click",new EventData(this,null)));
		Viewer.ExpandBtn.onClick.Add(new EventDelegate(this,"on_Expand_Click",new EventData(this,null)));
		// The lists must exist before BagInit reads their counts. The first tab comes from
		// BagParam.bagType and is built with the slide-in animation.
		daojuList=new List<C_EquipBagItem>();
		baowuList=new List<C_EquipBagItem>();
		BagInit(BagParam.bagType,true);
	}

	private void on_BtnMenuClick(EventData e){
		// Clicking the tab that is already selected does nothing, so the grid is not rebuilt or
		// animated again.
		if(int.Parse(e.Name)==btnType){
			return;
		}
		switch(e.Name)
		{
		case "0":
			btnType=0;
			BagInit(10,true);
			break;
		case "1":
			btnType=1;
			BagInit(11,true);
			break;
		default:
			break;
		}
	}

	private void on_Sell_Click(EventData e){
		// Hands the current tab's bag type to the sell screen through the shared BagParam before
		// opening it.
		BagParam.bagType=equipType[btnType];
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["SellGoods"]);
	}
	
	private void on_Expand_Click(EventData e){
		Transform TipsPopGob = Instantiate (Viewer.TipsPanel) as Transform;
		TipsPopGob.parent =SceneConfig.instance ().NGUIRoot;
		TipsPopGob.localScale =new Vector3(1,1, 1);
		TipsPopGob.localPosition =new Vector3(0, 0, 0);

		TipPanel tipPanel = TipsPopGob.GetComponent<TipPanel> ();
		tipPanel.confirm = on_Confirm_Click;
		// The shown price is (purchases so far + 1) × 25 diamonds, taken from UserInfo bagbuy for
		// this tab; after 2 purchases the next one costs 75. The request is sent only when the
		// tip's confirm callback runs on_Confirm_Click.
		tipPanel.init("提示","购买" + 5 + "个背包携带上限，需要花费" + (((_root.UserInfo as JSONNode)["bagbuy"][BagParam.BagBtnType[btnType]].AsInt + 1) * 25)  + "钻石");
	}

	private void on_Confirm_Click() {
		JSONNode socket_send=new JSONClass();
		socket_send["code"]="13-2";
		socket_send["data"]=new JSONClass();
		// Tab 0 sends index "3" and tab 1 sends index "4" in the 13-2 request.
		if(btnType == 0){
			socket_send["data"]["index"]= ( 3.ToString());
		}else if(btnType == 1){
			socket_send["data"]["index"]= ( 4.ToString());
		}
		_root.NetProxyInc.send_to_socket_php(socket_send, true);
		
	}
	
	//扩充背包回复
	public void Php_13_2(EventData _v){
		// Non-zero codes are ignored. On success, the purse and the bagsize and bagbuy entries in
		// UserInfo are replaced from the reply, so the capacity label and the next expansion price
		// use the new values.
		int _code=(_v.Data as JSONNode)["code"].AsInt;
		if(_code==0){
			JSONNode jsondata=(_v.Data as JSONNode)["content"];
			_root.RefreshPurse((jsondata["purse"] as JSONNode));
			_root.UserInfo["bagsize"]=(jsondata["userinfo"]["bagsize"]);
			_root.UserInfo["bagbuy"]=(jsondata["userinfo"]["bagbuy"]);
			refreshBagCapacity(btnType);
			SceneConfig.instance().show_systemTips("扩充成功！");
		}	
	}
	
	//使用道具请求
	private void Php_13_8(EventData _v){
		// Non-zero codes are ignored. The item list is parsed into BagDataInc first so that the
		// rebuild at the end sees both the consumed goods and the gained ones.
		int _code=(_v.Data as JSONNode)["code"].AsInt;
		if(_code==0){
			JSONNode jsondata =(_v.Data as JSONNode)["content"];
			//解析背包物品
			_root.BagDataInc.analyseArrayDatas(jsondata["itemlist"] as JSONArray,false);
			
			// When RewardData reports that a panel is needed, a reward window is built and
			// registered. Otherwise only physical and endurance increments above zero are
			// announced as tips.
			JSONNode rewardjson=jsondata["rewards"];
			RewardData reward=new RewardData();
			reward.init(_root,rewardjson);
			if(reward.showPanel()){
				Transform RewardGob = Instantiate (Viewer.UseGoodsReward) as Transform;
				RewardGob.parent = SceneConfig.instance ().NGUIRoot;
				RewardGob.localPosition =new Vector3(0f,0f,0f);
				RewardGob.localScale =new Vector3(1f,1f,1f);
				C_RewardWindow c_pop=new C_RewardWindow();
				_root.MVCManagerInc.add_control("C_RewardWindow", c_pop);
				c_pop.Build(RewardGob.gameObject, transform);
				c_pop.Modeler.setInfo(reward);
			}else{
				JSONNode increments=rewardjson["resource"]["increment"];
				int endurance=increments["endurance"].AsInt;
				int physical=increments["physical"].AsInt;
				if(0<physical){
					SceneConfig.instance ().show_systemTips("恭喜你获得" + physical +"体力");
				}	
				if(0<endurance){
					SceneConfig.instance ().show_systemTips("恭喜你获得" + endurance +"耐力");
				}
			}
			// Rebuilds the current tab without the slide-in, reusing the existing rows.
			BagInit(equipType[btnType]);
		}	
	}
	
	//点击卡牌处理
	public void onGoodsUse(Goods good){
		// Type 9 opens another screen when that system is open, and type 4 only shows a tip;
		// neither sends a use request. Type 8 with a consume id needs at least one of that item in
		// the bag, and otherwise the tip names the missing item from its sample.
		if(good.getType()==9){//名将卡
			if(SceneConfig.instance().checkSystemOpen(SystemType.FamousGeneral)){
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["FamousGeneral"]);
			}
			return;
		}else if(good.getType()==4){// 战宠卡
			SceneConfig.instance().show_systemTips("宠物系统尚未开启，敬请期待!");
			return;
		}else if(good.getType()==8 && good.getConsume_id()>0){
			List<Goods> itemlist=_root.BagDataInc.getGoodsByItemId(good.getConsume_id());
			if(itemlist.Count==0){
				Goods sample=_root.BagDataInc.LoadSampleById (good.getConsume_id().ToString ());
				SceneConfig.instance().show_systemTips("需要1个" + sample.getName());
				return;
			}
		}
		
		// A stack of more than one builds a quantity popup instead of sending anything. A single
		// good is used at once with count 1.
		if(1<good.getCount()){
			Transform UseGoodsPopGob = Instantiate (Viewer.UseGoodPop) as Transform;
			UseGoodsPopGob.parent = SceneConfig.instance ().NGUIRoot;
			UseGoodsPopGob.localPosition =new Vector3(0f,0f,0f);
			UseGoodsPopGob.localScale =new Vector3(1f,1f,1f);
			
			C_UseGoodsPop c_pop=new C_UseGoodsPop();
			c_pop.Build(UseGoodsPopGob.gameObject, transform);
			c_pop.Modeler.setInfo(good);
			_root.MVCManagerInc.add_control("C_UseGoodsPop", c_pop);
		}else{
			UseGoodsConfirm(good.getBackId(),1);
		}
	}
	
	//确认使用好X卡
	public void UseGoodsConfirm(string goodId,int num){
		// Sends code 13-8 with the bag entry id and the count, both as strings. The answer is
		// handled in Php_13_8.
		JSONNode socket_send=new JSONClass();
		socket_send["code"]="13-8";
		socket_send["data"]=new JSONClass();
		socket_send["data"]["user_item_id"]=goodId;
		socket_send["data"]["count"]=num.ToString();
		_root.NetProxyInc.send_to_socket_php(socket_send, true);
	}


	private void BagInit(int _type){
		BagInit(_type,false);
	}

	/// <summary>
	/// Only bag types 10 and 11 rebuild a grid. Any other value leaves the grids as they are, but
	/// the tab buttons, capacity text and scroll position are still refreshed for the current
	/// btnType.
	/// </summary>
	private void BagInit(int _bagType,bool _scroll){
		C_EquipBagItem temp;
		int n=0;
		int m=0;
		//道具背包
		if(_bagType==equipType[0]){
			btnType=0;
			Viewer.TreasureGrid.gameObject.SetActive(false);
			Viewer.DaojuGrid.gameObject.SetActive(true);
			//类型分类排序
			List<Goods> items=DaojuListSort(_root.BagDataInc.getProp());
			daojunum=items.Count;
			n=daojuList.Count;
			// Controllers below n are updated with the false flag. Beyond n, rows are
			// instantiated, parented to the grid, named by index and appended, so a list index
			// always matches its row index.
			for(int i=0; i<daojunum; i++){
				if(i<n){
					temp=daojuList[i];
					(temp.Modeler as M_EquipBagItem).SetInfo(items[i],false,3);
				}else{
					Transform mItem=Instantiate (Viewer.DaojuItem) as Transform;
					mItem.parent=Viewer.DaojuGrid.transform;
					mItem.name=i.ToString();
					mItem.localPosition=new Vector3(0,0,0);
					mItem.localScale =new Vector3(1,1, 1);
					
					temp=new C_EquipBagItem();
					temp.Build(mItem.gameObject, transform);
					// 物品类别 1装备（武器 鞋子 战甲 头盔）2宝石 3碎片 4战宠 5宝物（攻击宝物 防御宝物）6弓  8道具  坐骑  
					(temp.Modeler as M_EquipBagItem).SetInfo(items[i],true,3);
					daojuList.Add(temp);
				}
				temp.setViewActive(true);
			}
			
			//隐藏多余卡牌
			m=daojunum;
			// Hides rows from the current count up to the old list size. With 12 rows built
			// earlier and 9 goods now, rows 9 to 11 are hidden.
			for(int i=m; i<n; i++){
				temp=daojuList[i];
				temp.setViewActive(false);
			}
			Viewer.DaojuGrid.repositionNow=true;
			if(_scroll){
				// With _scroll, the grid starts at x -640 and the coroutine tweens each row's
				// local x to 640 to offset that shift. Without it, the grid sits at x 0 directly.
				Viewer.DaojuGrid.transform.localPosition =new Vector3(-640f,125f,0f);
				StartCoroutine(daojuPalyAnimation());
			}else{
				Viewer.DaojuGrid.transform.localPosition =new Vector3(0f,125f,0f);
			}
		}else if(_bagType==equipType[1]){
			btnType=1;
			Viewer.DaojuGrid.gameObject.SetActive(false);
			Viewer.TreasureGrid.gameObject.SetActive(true);
			//类型分类排序
			List<Goods> items=treasureListSort(_root.BagDataInc.getGoodsByType(11));
			
			baowunum=items.Count;
			n=baowuList.Count;
			for(int i=0; i<baowunum; i++){
				if(i<n){
					temp=baowuList[i];
					(temp.Modeler as M_EquipBagItem).SetInfo(items[i],false,4);
				}else{
					Transform bItem=Instantiate (Viewer.TreasureItem) as Transform;
					bItem.parent=Viewer.TreasureGrid.transform;
					bItem.name=i.ToString();
					bItem.localPosition=new Vector3(0,0,0);
					bItem.localScale =new Vector3(1,1, 1);
					
					temp=new C_EquipBagItem();
					temp.Build(bItem.gameObject, transform);
					// 物品类别 1装备（武器 鞋子 战甲 头盔）2宝石 3碎片 4战宠 5宝物（攻击宝物 防御宝物）6弓  8道具  坐骑  
					(temp.Modeler as M_EquipBagItem).SetInfo(items[i],true,4);
					baowuList.Add(temp);
				}
				temp.setViewActive(true);
			}
			//隐藏多余卡牌
			m=baowunum;
			for(int i=m; i<n; i++){
				temp=baowuList[i];
				temp.setViewActive(false);
			}
			Viewer.TreasureGrid.repositionNow=true;
			if(_scroll){
				Viewer.TreasureGrid.transform.localPosition =new Vector3(-640f,125f,0f);
				StartCoroutine(baowuPalyAnimation());
			}else{
				Viewer.TreasureGrid.transform.localPosition =new Vector3(0f,125f,0f);
			}
		}
		initBtnMenus(btnType);
		refreshBagCapacity(btnType);
		Viewer.Scroll.ResetPosition();
	}
	
	private IEnumerator baowuPalyAnimation(){
		// Waits three end-of-frames before reading each row's local y, giving the grid reposition
		// requested in BagInit time to run.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		for(int j=0;j<baowunum;j++){
			// The first eight rows tween over 0.3 s, each starting 0.08 s after the one before
			// (row 7 starts at 0.56 s), on an easing curve. Later rows jump straight to x 640.
			if(j<8){
				TweenPosition tmpPs=TweenPosition.Begin(baowuList[j].Viewer.gameObject,0.3f,new Vector3(640f,baowuList[j].Viewer.transform.localPosition.y,0));
				tmpPs.delay=0.08f*j;
				tmpPs.animationCurve=new AnimationCurve(new Keyframe (0, 0f, 2.0f, 2.0f),new Keyframe (1f, 1f, 0f, 0f));
			}else{
				baowuList[j].Viewer.transform.localPosition=new Vector3(640f,baowuList[j].Viewer.transform.localPosition.y,0);
			}
		}
	}
	/// <summary>
	/// Same slide-in as baowuPalyAnimation, applied to the item tab's rows.
	/// </summary>
	private IEnumerator daojuPalyAnimation(){
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		for(int j=0;j<daojunum;j++){
			if(j<8){
				TweenPosition tmpPs=TweenPosition.Begin(daojuList[j].Viewer.gameObject,0.3f,new Vector3(640f,daojuList[j].Viewer.transform.localPosition.y,0));
				tmpPs.delay=0.08f*j;
				tmpPs.animationCurve=new AnimationCurve(new Keyframe (0, 0f, 2.0f, 2.0f),new Keyframe (1f, 1f, 0f, 0f));
			}else{
				daojuList[j].Viewer.transform.localPosition=new Vector3(640f,daojuList[j].Viewer.transform.localPosition.y,0);
			}
		}
	}
	
	private void initBtnMenus(int _type){
		btnType=_type;
		for(int i=0;i<2;i++){
			if(btnType==i){
				// The selected tab gets sprite bt_006 and the other tab gets bt_007, on both the
				// sprite and the button's normal state.
				Viewer.BtnMenuS[i].spriteName="bt_006";
				Viewer.BtnMenuB[i].normalSprite = "bt_006";
			}else{
				Viewer.BtnMenuS[i].spriteName="bt_007";
				Viewer.BtnMenuB[i].normalSprite = "bt_007";
			}
		}
		if(btnType == 2){
			Viewer.SellBtn.gameObject.SetActive(false);
		}else{
			Viewer.SellBtn.gameObject.SetActive(true);
		}
	}
	
	//刷新当前背包容量
	private void refreshBagCapacity(int _btntype){
		// The item tab shows the number of goods displayed. The treasure tab shows BagDataInc's
		// unused type-11 goods instead of baowunum. Both are shown over the bagsize stored under
		// the tab's BagBtnType key.
		if(_btntype==0){
			Viewer.Capacity.text=daojunum+"/"+(((_root.UserInfo as JSONNode)["bagsize"] [BagParam.BagBtnType[_btntype]]).AsInt);
		}else{
			Viewer.Capacity.text=_root.BagDataInc.getUnusedGoodsByType(11).Count+"/"+(((_root.UserInfo as JSONNode)["bagsize"] [BagParam.BagBtnType[_btntype]]).AsInt);
		}
	}

	//道具类型分类排序
	public List<Goods> DaojuListSort(List<Goods> goodslist){
		// Returns a new list with types 8, 3, 9, 4 and 10 in that order, keeping input order
		// within each type. Other types are dropped, and a null input gives an empty list.
		List<Goods> sortGoodslist=new List<Goods>();
		if(goodslist==null){
			return sortGoodslist;
		}
		int num=goodslist.Count;
		for(int i=0;i<num;i++){
			if(goodslist[i].getType()==8){
				sortGoodslist.Add(goodslist[i]);
			}
		}
		for(int i=0;i<num;i++){
			if(goodslist[i].getType()==3){
				sortGoodslist.Add(goodslist[i]);
			}
		}
		for(int i=0;i<num;i++){
			if(goodslist[i].getType()==9){
				sortGoodslist.Add(goodslist[i]);
			}
		}
		for(int i=0;i<num;i++){
			if(goodslist[i].getType()==4){
				sortGoodslist.Add(goodslist[i]);
			}
		}
		for(int i=0;i<num;i++){
			if(goodslist[i].getType()==10){
				sortGoodslist.Add(goodslist[i]);
			}
		}
		return sortGoodslist;
	}
	//宝物类型分类排序
	public List<Goods> treasureListSort(List<Goods> goodslist){
		// Goods with a hero id above zero go first, and tmpPos marks where the rest begin. Goods
		// with hero id 0 follow, and goods with a negative hero id are left out.
		List<Goods> sortGoodslist=new List<Goods>();
		foreach(Goods item in goodslist){
			if(item.getHeroId()>0){
				sortGoodslist.Add(item);
			}
		}
		int tmpPos=sortGoodslist.Count;
		foreach(Goods item in goodslist){
			if(item.getHeroId()==0){
				sortGoodslist.Add(item);
			}
		}
		int endPos=sortGoodslist.Count;
		// Exchange sort over the second part. After pass i, position i holds the most stars, with
		// ties broken by higher strength level; (3★,+2),(5★,+0),(3★,+5) ends as 5★, 3★+5, 3★+2.
		for(int i=tmpPos;i<endPos;i++){
			for(int j=i+1;j<endPos;j++){
				bool shouldMove=false;
				if(sortGoodslist[i].getStars()<sortGoodslist[j].getStars()){
					shouldMove=true;
				}else if(sortGoodslist[i].getStars()==sortGoodslist[j].getStars() && sortGoodslist[i].getStrengthlevel()<sortGoodslist[j].getStrengthlevel()){
					shouldMove=true;
				}
				if(shouldMove){
					Goods tmpG=sortGoodslist[j];
					sortGoodslist[j]=sortGoodslist[i];
					sortGoodslist[i]=tmpG;
				}
			}
		}
		// Applies the same descending order to the first part, which holds goods with a hero id.
		for(int i=0;i<tmpPos;i++){
			for(int j=i+1;j<tmpPos;j++){
				bool shouldMove=false;
				if(sortGoodslist[i].getStars()<sortGoodslist[j].getStars()){
					shouldMove=true;
				}else if(sortGoodslist[i].getStars()==sortGoodslist[j].getStars() && sortGoodslist[i].getStrengthlevel()<sortGoodslist[j].getStrengthlevel()){
					shouldMove=true;
				}
				if(shouldMove){
					Goods tmpG=sortGoodslist[j];
					sortGoodslist[j]=sortGoodslist[i];
					sortGoodslist[i]=tmpG;
				}
			}
		}
		return sortGoodslist;
	}
	
	/// <summary>
	/// Removes both reply handlers that init registered.
	/// </summary>
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_13_8");
		EventCenter.instance().remove(this, "Php_13_2");

		cleanControls ();
	}
	//清除列表上的物体脚本绑定
	private void cleanControls(){
	}
}
