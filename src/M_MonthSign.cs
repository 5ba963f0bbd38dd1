/*
 * Runs the monthly sign-in panel over the 38-3 protocol: init subscribes, requests the month's
 * data and wires the instruction and reward buttons. A reply with any tag other than 2 builds one
 * C_MonthSignItem per day into itemList. A tag 2 reply shows the rewards and refreshes today's
 * cell. The cells call back into showInstructionPanel or showRewardTips through the MVC manager,
 * and those methods store getState so that the confirm button knows whether to claim, show a tip
 * or just close.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using UnityEngine;
using SimpleJSON;

public class M_MonthSign : ModelBase {
	public V_MonthSign Viewer;
	
	public C_MonthSign Controler;
	
	/// <summary>
	/// 1-based index of the day to act on: the sign-in count, plus one while the server says today
	/// is still claimable.
	/// </summary>
	private int currentDay;

	private string getState;

	/// <summary>
	/// Kept as the server's string; only the value "true" counts as claimable.
	/// </summary>
	private string isCanGet; 

	private string vipState;

	/// <summary>
	/// Holds the day controllers in day order, so index currentDay - 1 is today's cell.
	/// </summary>
	private ArrayList itemList=new ArrayList();
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void init(){
		EventCenter.instance().asyn_add( this, "Php_38_3" );
		sendPhp ();
		
		Viewer.CloseInsPanelBtn.onClick.Add( new EventDelegate(this,"closeInsPanel",new EventData(this)));
		Viewer.ConfirmBtn.onClick.Add( new EventDelegate(this,"getOrConfirm",new EventData(this)));
		Viewer.RewardCloseBtn.onClick.Add( new EventDelegate(this,"closeRewardPanel",new EventData(this)));
		Viewer.RewardConfirmBtn.onClick.Add( new EventDelegate(this,"closeRewardPanel",new EventData(this)));
	}
	
	/// <summary>
	/// 释放
	/// </summary>
	public void Destroy(){
		EventCenter.instance().remove( this, "Php_38_3" );
	}

	private void closeInsPanel(){
		Viewer.InstructionPanel.SetActive (false);
	}
	
	/// <summary>
	/// 协议返回
	/// </summary>
	private void Php_38_3(EventData e){
		JSONNode jsonData = new JSONClass ();
		jsonData = e.Data as JSONNode;
		JSONArray array = new JSONArray ();
		array = jsonData ["content"]["signinrewards"] as JSONArray;
		isCanGet = (string)(jsonData ["content"]["state"]);
		currentDay = int.Parse((string)(jsonData ["content"]["signin"]));
		// Example: signin 5 with state "true" gives currentDay 6, the next unclaimed day; with any
		// other state it stays at 5.
		currentDay = isCanGet == "true" ? currentDay + 1 : currentDay;
		Viewer.SigninDay.text = (string)(jsonData ["content"]["signin"]);
		Viewer.Month.text = (string)(jsonData ["content"]["month"]);
		vipState = (string)(jsonData ["content"]["vipstate"]);
		var rewardData = jsonData ["content"]["rewards"];
		string tag = (string)(jsonData ["content"]["tag"]);
		if (tag == "2") {
			var rData = jsonData ["content"]["rewards"];
			RewardData r = new RewardData ();
			r.init (_root, rData);
			Transform rewardMc = Instantiate (Viewer.RewardMC) as Transform;
			rewardMc.parent = Viewer.transform;
			rewardMc.localPosition = Vector3.zero;
			rewardMc.localScale = Vector3.one;
			C_RewardWindow rc = new C_RewardWindow ();
			_root.MVCManagerInc.add_control ("C_RewardWindow", rc);
			rc.Build (rewardMc.gameObject, this.transform);
			rc.Modeler.setInfo (r);
			// Needs itemList to have been filled by an earlier reply with another tag; the cell
			// then switches to state 4 or 3 according to vipState.
			C_MonthSignItem mc = itemList [currentDay - 1] as C_MonthSignItem;
			_root.MVCManagerInc.add_control ("C_MonthSignItem",mc);
			mc.Modeler.refreshState(vipState);
		} else {
			setItemList (array);
		}

	}

	private void sendPhp(){
		JSONNode jsonData = new JSONClass();
		jsonData["code"] = "38-3";
		// Sent with empty data from init; its reply builds the day list.
		jsonData["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(jsonData,true);
	}

	private void setItemList(JSONArray _jsonArray){
		for (int i=0; i<_jsonArray.Count; i++) {
			Transform item = Instantiate (Viewer.item) as Transform;
			item.parent = Viewer.ItemGrid.transform;
			item.localScale = Vector3.one;
			C_MonthSignItem itemControler = new C_MonthSignItem();
			_root.MVCManagerInc.add_control ("C_MonthSignItem",itemControler);
			itemControler.Build(item.gameObject,this.transform);
			// The rewards field is pipe-separated: element 1 is the reward id and element 2 its
			// count, so "a|7|100" gives id 7 and count 100.
			string rewards =(string)_jsonArray [i] ["rewards"];
			string[] split = rewards.Split(new Char[]{'|'});
			string id = split[1];
			string state = (string)_jsonArray [i] ["state"];
			int itemNum = int.Parse(split[2]);
			int vip = int.Parse((string)_jsonArray [i] ["double"]);
			// Days are 1-based so they compare directly with currentDay.
			int day = i + 1;
			itemControler.Modeler.init(id,itemNum,vip,state,day,currentDay,isCanGet,vipState);
			itemList.Add(itemControler);
		}
		// The grid is repositioned once, after all cells have been added.
		Viewer.ItemGrid.Reposition ();
		Viewer.ItemScrollView.ResetPosition ();
	}

	public void showInstructionPanel(JSONNode _jsonData){
		Viewer.IconBorder.spriteName = (string)_jsonData ["iconBorder"];
		Viewer.InstructionPanel.SetActive (true);
		string name = (string)_jsonData ["name"];
		string num = (string)_jsonData ["num"];
		string instruction = (string)_jsonData ["instruction"];
		string day = (string)_jsonData["day"];
		string vip = (string)_jsonData ["vip"];
		getState = (string)_jsonData ["getState"];
		string atlas = (string)_jsonData ["atlas"];
		// Atlas 0 is used for "0" and atlas 1 otherwise, the same choice the cell makes in
		// setIcon.
		if (atlas == "0") {
			Viewer.Icon.atlas = Viewer.Atlas [0];
		} else {
			Viewer.Icon.atlas = Viewer.Atlas [1];
		}
		Viewer.Icon.spriteName = (string)_jsonData ["icon"];
		if (vip == "0") {
			Viewer.InsVip.gameObject.SetActive (false);
		} else {
			Viewer.InsVip.gameObject.SetActive (true);
			Viewer.InsVip.text = "[ff0000]（升到[00ff00]VIP"+vip+"[ff0000]可领取[00ff00]二倍[ff0000]奖励）";
		}
		Viewer.InsName.text = name;
		Viewer.InsNum.text = "数量：" + num;
		Viewer.InsText.text = instruction;
		Viewer.InsDay.text = day;
		// getState picks the button label: 5 shows confirm, 4 shows recharge, and anything else
		// shows claim.
		if(getState=="5"){
			Viewer.ConfirmBtnText.text="确  定";
		}else if(getState=="4"){
			Viewer.ConfirmBtnText.text="充值";
		}else{
			Viewer.ConfirmBtnText.text="领  取";
		}
	}

	private void getOrConfirm(){
		// Only state 2 sends a claim for currentDay; state 4 shows a tip and leaves the panel
		// open; every other state just closes it.
		if (getState == "2") {
			JSONNode jsonData = new JSONClass();
			jsonData["code"] = "38-3";
			jsonData["data"]["day"] = currentDay+"";
			_root.NetProxyInc.send_to_socket_php(jsonData,true);
		} else if (getState == "4") {
			SceneConfig.instance().show_systemTips ("功能暂未开放！");
			return;
		}
		Viewer.InstructionPanel.SetActive (false);
	}
	private void closeRewardPanel(){
		Viewer.GetRewardPanel.SetActive (false);
	}

	private void closeRewardTips(){
		Viewer.RewardTips.SetActive (false);
	}

	/// <summary>
	/// Sets getState and then reuses the instruction panel, which reads the same field again.
	/// </summary>
	public void showRewardTips(JSONNode _jsonData){
		getState = (string)_jsonData ["getState"];
		showInstructionPanel (_jsonData);

	}

}
