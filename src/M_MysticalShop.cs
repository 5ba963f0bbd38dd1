/*
 * Runs the mystical shop panel through message code "38-4", where the "sl" field chooses the
 * request: 1 loads the shop, 2 exchanges a row, 3 refreshes, and 4 asks for the cooldown. Php_38_4
 * handles every reply. Tag "4" only updates the cooldown value. Other tags update the jade soul
 * count, the refresh info text and the cooldown, then rebuild the rows, show a reward window, or
 * restart the cooldown, depending on the tag. A cooldown of 0 triggers the "sl" 4 request, and a
 * positive one starts a once-a-second countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;


public class M_MysticalShop : ModelBase {
	public C_MysticalShop Controler;
	public V_MysticalShop Viewer;
	


	/// <summary>
	/// Row controllers and their transforms, kept in the same order as the server's shop list.
	/// </summary>
	private ArrayList itemList = new ArrayList ();
	private List<Transform> itemTranList = new List<Transform>();

	private int jadesoulCount;  //魂玉数
	private int coolTime;
	private string refreshType;
	private int returnType;

	public void init ()
	{
		Viewer.RefreshBtn.onClick.Add (new EventDelegate (this, "refresh",new EventData(this)));
		Viewer.RefineBtn.onClick.Add (new EventDelegate (this,"open_refine",new EventData(this)));
		// Handlers are registered before send_init_Message so the first reply is caught; Destroy
		// removes both names.
		EventCenter.instance ().asyn_add (this, "Php_38_4");
		EventCenter.instance ().asyn_add (this, "Php_38_99");
		send_init_Message ();

	}

	public void Destroy ()
	{
		EventCenter.instance ().remove (this, "Php_38_4");
		EventCenter.instance ().remove (this, "Php_38_99");
	}


	void send_init_Message(){
		JSONNode jsonNode = new JSONClass ();
		jsonNode ["code"] = "38-4";
		jsonNode ["data"] ["sl"] = "1";
		_root.NetProxyInc.send_to_socket_php (jsonNode);
	}


	void Php_38_4(EventData e){
		JSONNode jsonNode = new JSONClass ();
		jsonNode = e.Data as JSONNode;
		string tag = jsonNode ["content"] ["tag"];
		// A cooldown reply carries only remaining time: all repeating calls stop and the new value
		// is stored without starting a countdown.
		if(tag == "4"){
			CancelInvoke();
			///冷却中返回
			coolTime = jsonNode["content"]["remaintime"].AsInt;
		}else{
			//魂玉数
			jadesoulCount = int.Parse(jsonNode ["content"] ["purse"] ["jadesoul"]);
			//道具数组
			JSONArray itemArray = new JSONArray ();
			itemArray = jsonNode ["content"] ["secretshoplist"] as JSONArray;
			jadesoulCount = int.Parse(jsonNode ["content"] ["purse"] ["jadesoul"]);
			Viewer.jadesoulCount.text = jadesoulCount.ToString ();
			refreshType = jsonNode ["content"] ["refrenshtype"];
			coolTime = int.Parse(jsonNode ["content"] ["remaintime"]);
			JSONArray refreshTimes = new JSONArray ();
			refreshTimes = jsonNode["content"]["residue"] as JSONArray;
			// The refresh info text is updated for every non-cooldown reply, whatever the tag.
			setRefreshTimes(refreshType,refreshTimes);
			switch (tag) {
			case "1":  //初始化获取数据
				CancelInvoke();
				// The timer is cancelled before setCoolTime so that a second InvokeRepeating
				// doesn't make the countdown run twice as fast.
				setCoolTime();
				initItemList(itemArray);
				break;
			case "2":  //兑换返回数据
				JSONNode _rewardInfo = jsonNode ["content"]["rewards"];
				RewardData rewardData = new RewardData();
				rewardData.init(_root, _rewardInfo);
				Transform _reward = Instantiate(Viewer.RewardMC) as Transform;
				_reward.parent = Viewer.transform;
				_reward.localPosition = Vector3.zero;
				_reward.localScale = Vector3.one;
				C_RewardWindow reward = new C_RewardWindow();
				_root.MVCManagerInc.add_control("C_RewardWindow",reward);
				reward.Build(_reward.gameObject, transform);
				reward.Modeler.setInfo(rewardData);
				
				// Existing rows are updated by position: row i receives itemArray[i]["max"], and
				// the list is not rebuilt.
				for(int i=0;i<itemList.Count;i++){
					C_MysticalShopItem shopItem = itemList[i] as C_MysticalShopItem;
					JSONNode _item = itemArray[i];
					string _max = _item["max"];
					shopItem.Modeler.refreshButton(_max);
				}
				break;
			case "3":   //刷新返回数据
				// A refresh rebuilds the rows first, then restarts the cooldown from the new
				// remaining time.
				initItemList(itemArray);
				CancelInvoke();
				setCoolTime();
				break;
			default:
				break;
			}
		}

	}
	
	void initItemList(JSONArray _jsonArray){
		destroyItemList ();
		for (int i=0; i<_jsonArray.Count; i++) {
			Transform _item = Instantiate(Viewer.Item) as Transform;
			itemTranList.Add(_item);
			_item.parent = Viewer.Grid.transform;
			_item.localScale = Vector3.one;
			// Each row object is named after its position, e.g. "0", "1".
			_item.gameObject.name = i.ToString();
			JSONNode _jsonNode = new JSONClass ();
			_jsonNode = _jsonArray[i];
			//兑换所需资源类型
			string _costType = _jsonNode["resourcetype"];
			//消耗数
			string _needCost = _jsonNode["needcost"];
			//兑换数量
			string _exchangeCount = _jsonNode["max"];
			string _rewards = _jsonNode["rewards"];
			int _index = i;
			C_MysticalShopItem mysticalShopItem = new C_MysticalShopItem();
			_root.MVCManagerInc.add_control("C_MysticalShopItem ",mysticalShopItem);
			mysticalShopItem.Build(_item.gameObject,transform);
			// The row gets its reward string, cost type, cost, remaining count and position; the
			// position goes back to the server on exchange.
			mysticalShopItem.Modeler.init(_rewards,_costType,_needCost,_exchangeCount,_index);
			itemList.Add(mysticalShopItem);
		}
		Viewer.Grid.Reposition ();
		Viewer.ScrollView.ResetPosition ();
		StartCoroutine(setItemTweeenPosition());
	}
	
	IEnumerator setItemTweeenPosition(){
		for(int i=0;i<itemTranList.Count;i++){
			// Only the first five rows slide in, and their start times add up from waits of 0.08·i
			// s: starts at 0, 0, 0.08, 0.24 and 0.48 s. Later rows are placed at x = 620 straight
			// away.
			if(i<5){
				TweenPosition tp = TweenPosition.Begin(itemTranList[i].gameObject,0.3f, 
			                                       new Vector3(620,itemTranList[i].localPosition.y,0));
				yield return new WaitForSeconds(0.08f * i);
				// The curve is set after the wait, so it applies to a tween that is already
				// running.
				tp.animationCurve = new AnimationCurve(new Keyframe(0, 0, 2, 2), new Keyframe(1, 1, 0, 0));
			}
			itemTranList[i].transform.localPosition = new Vector3(620,itemTranList[i].localPosition.y,0);
		}

	}

	void destroyItemList(){
		if (itemList != null) {
			for(int i=0;i<itemList.Count;i++){
				C_MysticalShopItem item = itemList [i] as C_MysticalShopItem;
				item.Destroy();
			}
			itemList.Clear ();
			itemTranList.Clear();
			// Leftover children are unparented so that the grid's Reposition only places the new
			// rows.
			Viewer.Grid.transform.DetachChildren ();
		}
	}

	/// <summary>
	/// 刷新随机站方法
	/// </summary>
	void refresh(){
		JSONNode _jsonNode = new JSONClass ();
		_jsonNode ["code"] = "38-4";
		_jsonNode ["data"] ["sl"] = "3";
		_root.NetProxyInc.send_to_socket_php (_jsonNode);
	}


	void open_refine(){
		// The refine panel opens only when the Refine system is reported open.
		if (SceneConfig.instance ().checkSystemOpen (SystemType.Refine)) {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Refine"]);
		}
	}

	void setRefreshTimes(string _refreshType,JSONArray _refreshTimes){
		// A type of "free" shows residue[0] as free refreshes left; any other type shows
		// residue[1] as refresh items owned. The bracketed hex codes are NGUI colour tags.
		if (_refreshType == "free") {
			Viewer.refreshInfo.text = "当前可以免费刷新" + "[00ff00]" + _refreshTimes[0] +"[ffffff]" + "次";
		} else {
			Viewer.refreshInfo.text = "拥有刷新证明" + "[00ff00]" + _refreshTimes[1] + "[ffffff]" + "个";
		}

	}

	void setCoolTime(){
		// A value of -1 shows the max-free tip and starts no timer; 0 asks the server for the
		// cooldown with "sl" 4; a positive value starts the one-second countdown.
		if (coolTime == -1) {
			Viewer.CoolTimeTips.SetActive(false);
			Viewer.MaxFreeTips.SetActive(true);
		} else if (coolTime == 0) {
			JSONNode _jsonNode = new JSONClass ();
			_jsonNode ["code"] = "38-4";
			_jsonNode ["data"] ["sl"] = "4";
			_root.NetProxyInc.send_to_socket_php (_jsonNode);
		} else {
			InvokeRepeating("TimerCount",0,1.0f);
			Viewer.CoolTimeTips.SetActive(true);
			Viewer.MaxFreeTips.SetActive(false);
		}
	}

	void TimerCount(){
		// Example: coolTime = 2 shows 2, then 1; the third tick cancels the timer and leaves
		// coolTime at -1 with the label still at 1.
		if(coolTime <= 0){
			CancelInvoke();
		}else{
			Viewer.coolTime.text = StringUtil.getFormatTime(coolTime);
		}
		coolTime--;
	}

	/// <summary>
	/// Reached through MVCManagerInc.send from a shop row just before it sends its exchange
	/// request.
	/// </summary>
	void setIsExchangeInit(){
		returnType = 1;
	}

}
