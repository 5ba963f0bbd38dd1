/*
 * Runs the mystical people panel through one server message code, "38-5", for every request: init
 * registers the reply handlers, wires the buttons and asks for the state with type "1". Php_38_5
 * reads each reply. If the status is off, it fills a fixed preview list. Otherwise it shows the
 * open panel, reloads both countdowns and, depending on the reply tag, rebuilds the item rows,
 * restarts the one-second timer, or shows a reward window and updates the rows' remaining counts.
 * Row clicks, the refresh button and a confirmed purchase all send "38-5" again with types "3",
 * "4" and "2". Each reply comes back through the same handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class M_MysticalPeople : ModelBase {

	public C_MysticalPeople Controler;
	public V_MysticalPeople Viewer;
	
	private string _status;
	private TipPanel _tipPanel;
	/// <summary>
	/// Countdown values in seconds, taken from the reply; CountTimer shows and decrements them once
	/// a second.
	/// </summary>
	private int _leftTime;
	private int _refreshTime;
	private string tag;

	/// <summary>
	/// itemList holds the row controllers and itemTranList their transforms in the same order.
	/// Position i in both lists matches entry i of the server array.
	/// </summary>
	private ArrayList itemList = new ArrayList ();
	private List<Transform> itemTranList = new List<Transform>();

	public void init ()
	{
		// Handlers are registered before sendMessage runs so the first reply reaches Php_38_5;
		// Destroy removes the same two names.
		EventCenter.instance ().asyn_add (this, "Php_38_5");
		EventCenter.instance ().asyn_add (this, "Php_38_5_error");
		Viewer.PreviewBuyForeverBtn.onClick.Add (new EventDelegate (this, "preview_buy_forever", new EventData(this)));
		Viewer.RefreshBtn.onClick.Add (new EventDelegate (this, "refresh_on_click", new EventData(this)));
		Viewer.BuyForeverBtn.onClick.Add (new EventDelegate (this, "preview_buy_forever", new EventData(this)));
		sendMessage ();
	}

	public void Destroy ()
	{
		EventCenter.instance ().remove (this, "Php_38_5");
		EventCenter.instance ().remove (this, "Php_38_5_error");
	}

	private void sendMessage ()
	{
		JSONNode jsonNode = new JSONClass ();
		jsonNode ["code"] = "38-5";
		jsonNode ["data"] ["type"] = "1";
		_root.NetProxyInc.send_to_socket_php (jsonNode);
	}

	public void Php_38_5(EventData e){
		Debug.Log (e.Data);
		JSONNode jsonNode = new JSONClass ();
		jsonNode = e.Data as JSONNode;
		//是否开启
		_status = jsonNode ["content"] ["status"];
		//魂玉数
		string _jadesoul = jsonNode ["content"] ["purse"] ["jadesoul"];
		//道具数组
		JSONArray _itemArray = new JSONArray ();
		_itemArray = jsonNode ["content"] ["secretbusinessman"] as JSONArray;
		//类型标记:1刷新，2购买成功,3求购成功
		tag = jsonNode ["content"] ["tag"];
		// The status is compared as text, so only exactly "true" opens the panel; any other value,
		// including a missing one, shows the preview panel.
		if (_status == "true") {
			Viewer.HasOpenPanel.gameObject.SetActive(true);
			Viewer.PreviewPanel.gameObject.SetActive(false);
			Viewer.OpenJadesoul.text = _jadesoul;
			_leftTime = int.Parse(jsonNode ["content"] ["leavetime"]);
			_refreshTime = int.Parse(jsonNode ["content"] ["refrenshtime"]);
			// Tags "1" and "2" restart the countdown and rebuild the rows, "3" shows a reward
			// window and only refreshes the counts, "4" rebuilds the rows but leaves the timer
			// running, and any other tag changes nothing beyond the labels set above.
			switch (tag) {
			case "1":
				// A repeat reply cancels the running CountTimer first, so the countdown keeps one tick
				// a second.
				CancelInvoke("CountTimer");
				InvokeRepeating("CountTimer",0,1.0f);
				setItemList (_itemArray);
				break;
			case "2":
				CancelInvoke("CountTimer");
				InvokeRepeating("CountTimer",0,1.0f);
				setItemList (_itemArray);
				break;
			case "3":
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
				
				// Rows are updated by position and not rebuilt: row i receives
				// _itemArray[i]["max"].
				for(int i=0;i<itemList.Count;i++){
					C_MysticalPeopleItem peopleItem = itemList[i] as C_MysticalPeopleItem;
					JSONNode _item = _itemArray[i];
					string _max = _item["max"];
					peopleItem.Modeler.refreshButton(_max);
				}
				break;
			case "4":
				setItemList (_itemArray);
				break;
			default:
				break;
			}
		} else {
			Viewer.HasOpenPanel.gameObject.SetActive(false);
			Viewer.PreviewPanel.gameObject.SetActive(true);
			Viewer.PreviewJadesoul.text = _jadesoul;
			setPreviewItemList();
		}
	}


	void Php_38_5_error(EventData e){

	}
	
	void setPreviewItemList(){
		// Each preview id becomes a reward string joined by "|", e.g. "410013" gives "3|410013|1",
		// which the icon then shows.
		for(int i=0;i<previewId.Length;i++){
			Transform _item = Instantiate(Viewer.PreviewItem) as Transform;
			_item.parent = Viewer.PreviewGrid.transform;
			_item.localScale = Vector3.one;
			C_CommonIcon commonIcon = new C_CommonIcon();
			commonIcon.Build(_item.gameObject,transform);
			string _rewardId = previewId[i];
			string[] _item_reward = new string[]{"3",_rewardId,"1"};
			string _reward = string.Join("|",_item_reward);
			commonIcon.Modeler.setRewardInfo(_reward);
		}
		Viewer.PreviewGrid.Reposition ();
		Viewer.PreviewScrollView.ResetPosition ();
	}
	
	
	private string[] previewId = {"410013","410015","410017","410018","410012","410019"};
	
	
	void setItemList(JSONArray jsonArray){
		// Old rows are destroyed first so that repeated replies replace the list instead of
		// stacking rows.
		destroyItem ();
		for(int i=0;i<jsonArray.Count;i++){
			JSONNode item = new JSONClass ();
			item = jsonArray [i];


			Transform _item = Instantiate(Viewer.Item) as Transform;
			_item.parent = Viewer.Grid.transform;
			_item.localScale = Vector3.one;
			itemTranList.Add(_item);

			C_MysticalPeopleItem mysticalPeopleItem = new C_MysticalPeopleItem();
			mysticalPeopleItem.Build(_item.gameObject,transform);
			// The position i is stored in the row and sent back to on_click_change when that row's
			// button is pressed.
			mysticalPeopleItem.Modeler.setInfo(item,i);
			itemList.Add(mysticalPeopleItem);
		}
		Viewer.Grid.Reposition ();
		Viewer.ScrollView.ResetPosition ();
		StartCoroutine (setItemListAnimation ());
		
	}


	IEnumerator setItemListAnimation(){
		// Rows slide to x = 482 one after another, each tween lasting 0.15 s and starting 0.15 s
		// after the previous one; with four rows the last starts at 0.45 s.
		for(int i=0;i<itemTranList.Count;i++){
				TweenPosition tp = TweenPosition.Begin(itemTranList[i].gameObject,0.15f, 
				                                       new Vector3(482,itemTranList[i].localPosition.y,0));
				yield return new WaitForSeconds(0.15f);
		}

	}

	/// <summary>
	/// 购买方法
	/// </summary>
	/// <param name="index">索引</param>
	public void on_click_change(int index){
		// Reached through MVCManagerInc.send from a row's change_on_click. The row's position goes
		// out as a string with type "3".
		JSONNode _jsonNode = new JSONClass ();
		_jsonNode ["code"] = "38-5";
		_jsonNode ["data"] ["type"] = "3";
		_jsonNode ["data"] ["index"] = index.ToString();
		_root.NetProxyInc.send_to_socket_php (_jsonNode);
	}


	/// <summary>
	/// 刷新按钮调用
	/// </summary>
	void refresh_on_click(){
		// Type "4" asks the server for a refreshed list; the reply arrives in Php_38_5.
		JSONNode _jsonNode = new JSONClass ();
		_jsonNode ["code"] = "38-5";
		_jsonNode ["data"] ["type"] = "4";
		_root.NetProxyInc.send_to_socket_php (_jsonNode);
	}

	/// <summary>
	/// 摧毁列表中的item
	/// </summary>
	void destroyItem(){
		if (itemList == null) {
			return;
		}
		for(int i=0;i<itemList.Count;i++){
			C_MysticalPeopleItem item = itemList [i] as C_MysticalPeopleItem;
			item.Destroy();
		}
		itemList.Clear ();
		itemTranList.Clear ();
		// Any leftover children are unparented from the grid so that the next Reposition lays out
		// only the new rows.
		Viewer.Grid.transform.DetachChildren ();
	}
	
	TipPanel showTipPanel(){
		Transform _tipsPanel = Instantiate(Viewer.TipPanel) as Transform;
		_tipsPanel.parent = SceneConfig.instance().NGUIRoot;
		_tipsPanel.localScale = new Vector3(1,1,1);
		_tipsPanel.localPosition = new Vector3(0,0,0);
		TipPanel tipsPanel = _tipsPanel.GetComponent<TipPanel>();
		return tipsPanel;
	}
	
	void CountTimer(){

		// Example: _leftTime = 2 shows 2, then 1, and on the third tick hides the time panel.
		if(_leftTime <= 0){
			Viewer.OpenLeftTimePanel.gameObject.SetActive(false);
		}else{
			Viewer.OpenLeftTimePanel.gameObject.SetActive(true);
			Viewer.OpenLeftTime.text = StringUtil.getFormatTime(_leftTime);
			_leftTime--;
		}
		if(_refreshTime <= 0){
			Viewer.OpenRefreshTime.text = "00:00"; 
		}else{
			Viewer.OpenRefreshTime.text = StringUtil.getFormatTime(_refreshTime);
			_refreshTime--;
		}
		// CancelInvoke with no name stops every repeating call on this component, but only once
		// both counters have reached zero.
		if (_leftTime <= 0 && _refreshTime <= 0) {
			CancelInvoke();
		}
	}

	void preview_buy_forever(){
		_tipPanel = showTipPanel ();
		string _message = "你确定要花费2000钻石购买永久召唤吗?";
		_tipPanel.init("提示",_message);
		// Confirm sends type "2". Cancel and Close both go to preview_buy_cancel, which closes the
		// panel and drops the reference.
		_tipPanel.ConfirmBtn.onClick.Add (new EventDelegate(this, "preview_buy_confirm",new EventData(this,"buy")));
		_tipPanel.CancelBtn.onClick.Add (new EventDelegate(this, "preview_buy_cancel",new EventData(this,"cancel")));
		_tipPanel.CloseBtn.onClick.Add (new EventDelegate(this, "preview_buy_cancel",new EventData(this,"cancel")));
	}

	void preview_buy_confirm(EventData e){
		JSONNode _jsonNode = new JSONClass ();
		_jsonNode ["code"] = "38-5";
		_jsonNode ["data"] ["type"] = "2";
		_root.NetProxyInc.send_to_socket_php (_jsonNode);
	}

	void preview_buy_cancel(EventData e){
		_tipPanel.on_Close_Click (e);
		_tipPanel = null;
	}
	
}
