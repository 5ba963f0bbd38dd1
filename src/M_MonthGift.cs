/*
 * Drives the monthly gift panel over the 38-7 socket protocol: init subscribes to the reply event,
 * wires four buttons and requests type 1 state. Every reply comes back through Php_38_7, which
 * switches on content.tag: tag 1 fills the counters and animates the reward icons, and tag 3
 * refreshes the purse and opens a reward window. Buying goes through an HTTP order request whose
 * content is handed to EldaRaSDK, while receiving sends a type 3 request on the same protocol.
 * Destroy must be called to remove the event subscription.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class M_MonthGift : ModelBase {
	public C_MonthGift Controler;

	public V_MonthGift Viewer;

	/// <summary>
	/// 初始化
	/// </summary>
	public void init(){
		// Subscribes before the first request is sent, so that its reply reaches Php_38_7.
		EventCenter.instance().asyn_add( this, "Php_38_7" );

		Viewer.BuyBtn.onClick.Add( new EventDelegate(this,"buy_on_click"));
		Viewer.RecieveBtn.onClick.Add( new EventDelegate(this,"receive_on_click"));
		Viewer.BuyConfirmBtn.onClick.Add( new EventDelegate(this,"on_buy_confirm"));
		Viewer.BuyCancelBtn.onClick.Add( new EventDelegate(this,"on_buy_cancel"));

		sendPhp();
	}

	/// <summary>
	/// 释放
	/// </summary>
	public void Destroy(){
		EventCenter.instance().remove( this, "Php_38_7" );
	}


	private void sendPhp(){
		JSONNode jsonData = new JSONClass();
		jsonData["code"] = "38-7";
		jsonData["data"]["type"] = "1";

		_root.NetProxyInc.send_to_socket_php(jsonData,true);
	}
	/// <summary>
	/// 协议返回
	/// </summary>
	private void Php_38_7(EventData e){
		JSONNode jsonData = e.Data as JSONNode;
		string tag = (string)(jsonData ["content"]["tag"]);
		string status = (string)(jsonData ["content"]["status"]);
		string iscard = (string)(jsonData ["content"]["iscard"]);

		// When iscard is "true" and status is "false", the receive button is disabled, whatever
		// the tag.
		if (iscard == "true" && status == "false") {
			buttonChangeGray();
		}
		switch (tag){
		case "1":
			Viewer.Residue.text = (string)(jsonData ["content"]["residue"]);
			Viewer.TotalDay.text = (string)(jsonData ["content"]["total"]);
			string itemList= (string)jsonData ["content"]["deliverylist"];
			// Runs as a coroutine so the icons appear one at a time, 0.15 s apart.
			StartCoroutine(setItemList(itemList));


			break;
		// Tag 2 changes nothing on this panel.
		case "2":break;
		case "3":
			//更新钱包
			var purseData =jsonData ["content"]["purse"];
			_root.RefreshPurse(purseData);

			var rewardData = jsonData ["content"]["rewards"];
			RewardData r = new RewardData ();
			r.init (_root, rewardData);
			Transform rewardMc = Instantiate (Viewer.RewardMC.transform) as Transform;
			rewardMc.parent = Viewer.transform;
			rewardMc.localScale = Vector3.one;
			rewardMc.localPosition = Vector3.zero;
			C_RewardWindow rc = new C_RewardWindow ();
			_root.MVCManagerInc.add_control ("C_RewardWindow", rc);
			rc.Build (rewardMc.gameObject, this.transform);
			rc.Modeler.setInfo (r);
			break;
		}
	}

	private void buy_on_click(){
		Viewer.BuyWindow.SetActive (true);
	}
	private void on_buy_confirm(){
		orderForm(1,"it:yueka");
	}
	public void orderForm(int num, string productId){
		string tempOrderUrl= (string)_root.Config ["MainServerURL"] + "order/create?code=" + _root.NetDataPackInc.main_order_request (num, productId);
		StartCoroutine (postOrder( tempOrderUrl));
	}

	public IEnumerator postOrder(string _url){
		WWW www = new WWW (_url);
		yield return www;
		JSONNode data = JSONNode.Parse(www.text);
		string code = data ["code"].Value;
		// Only a code of "0" passes the order content, serialised back to JSON, to the SDK; any
		// other code does nothing.
		if (code == "0") {
			
			JSONClass orderinfo = data["content"] as JSONClass;
			string json=orderinfo.ToString ();
			EldaRaSDK.buyEldaRaSDK(json);

		}
	}
	private void on_buy_cancel(){
		Viewer.BuyWindow.SetActive (false);
	}
	private void receive_on_click(){
		//收取施舍
		JSONNode jsonData = new JSONClass();
		jsonData["code"] = "38-7";
		jsonData["data"]["type"] = "3";

		_root.NetProxyInc.send_to_socket_php(jsonData,true);
	}
	private IEnumerator setItemList(string itemsInfo){
		// Each comma-separated entry becomes one icon.
		string[] itemArray = itemsInfo.Split(","[0]);
		for (int i = 0; i < itemArray.Length; i++) {
			Transform item = Instantiate (Viewer.Item.transform) as Transform;
			Viewer.ScrollView.ResetPosition();
			item.parent = Viewer.ScrollView.transform;
			// Each icon starts at (-300, 150) and tweens to x = -265 + 105 * i; for example, the
			// third icon (i = 2) ends at x = -55.
			item.localPosition = new Vector3 (-300f, 150f, 0);
			item.localScale = Vector3.one;
			C_CommonIcon tempControler = new C_CommonIcon ();

			tempControler.Build (item.gameObject, this.transform);
			tempControler.Modeler.setRewardInfo (itemArray [i]);
			TweenPosition.Begin (item.gameObject, 0.15f, new Vector3 (-265 + 105 * (i), 0, 0));
			yield return new WaitForSeconds(0.15f);
		}
	}

	private void buttonChangeGray(){
		// The blue tint, disabled collider and grey label together mark the reward as already
		// received.
		Viewer.RecieveBtn.GetComponent<UISprite> ().color = Color.blue;
		Viewer.RecieveBtn.GetComponent<BoxCollider> ().enabled = false;
		Viewer.RecieveBtn.transform.Find("text1").GetComponent<UILabel>().text="已经领取";
		Viewer.RecieveBtn.transform.Find("text1").GetComponent<UILabel>().color = Color.gray; 

	}
}
