/*
 * Drives the recharge screen from a server reply. init registers for the "Php_11_7" reply and its
 * error, then sends request "11-7". The reply handler shows the view, stores the recharge list,
 * and fills VIP progress from the local sg_vip table. It then fills or hides the first-recharge
 * and month-card panels and spawns one row per list entry in a coroutine. A purchase goes
 * RechargeClick → orderForm → postOrder, which requests an order over HTTP and hands its content
 * to EldaRaSDK. Closing removes the C_Recharge control and broadcasts "checkNextNode"; Destroy
 * removes the two reply listeners.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System.Collections.Generic;

public class M_Recharge:ModelBase {
	
	public V_Recharge Viewer;
	public C_Recharge Controler;
	
	/// <summary>
	/// Chooses in on_monthGift_click whether closing also opens the wonderful-activity screen.
	/// </summary>
	public bool isMonthGiftOpen=false;
	public bool isComeFromWonActivity=false;
	
	/// <summary>
	/// Assigned in Php_11_7 and read by index in RechargeClick and initRechargeList. Each entry is
	/// an array: element 0 is used as the product id, and elements 1, 2 and 4 are read by the row.
	/// </summary>
	private SimpleJSON.JSONArray rechargeListData;
	
	public M_Recharge(){}
	
	/// <summary>
	/// Listeners are added before the request goes out so that the reply has a handler when it
	/// arrives.
	/// </summary>
	public void init(){
		EventCenter.instance().asyn_add (this,"Php_11_7");
		EventCenter.instance().asyn_add (this,"Php_11_7_error");
		get_recharge_info();
	}
	public void addEventListener(){
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this)));
		Viewer.VipBtn.onClick.Add(new EventDelegate(this,"on_VipBtn_click",new EventData(this)));
		Viewer.MonthGiftBtn.onClick.Add(new EventDelegate(this,"on_monthGift_click",new EventData(this)));
		
		Viewer.BuyMonthCard.onClick.Add(new EventDelegate(this,"on_BuyMonthCard_click",new EventData(this)));
	}
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_11_7");
		EventCenter.instance().remove(this,"Php_11_7_error");
	}
	/// <summary>
	/// On an error reply the whole recharge control is removed, so the screen is never filled.
	/// </summary>
	public void Php_11_7_error(EventData e){
		_root.MVCManagerInc.del_control("C_Recharge");
	}
	private void get_recharge_info(){
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass();
		send["code"] = "11-7";
		send["data"] = "";
		_root.NetProxyInc.send_to_socket_php(send,true);
	}
	/// <summary>
	/// The view is shown first, and rechargeListData must be assigned before the initRechargeList
	/// coroutine reads it.
	/// </summary>
	public void Php_11_7(EventData e){
		Debug.Log(e.Data);
		Debug.Log(_root.UserInfo);
		
		Controler.ShowView();//先显示
		
		SimpleJSON.JSONNode contents = (e.Data as SimpleJSON.JSONNode)["content"];
		rechargeListData = contents["rechargelist"] as SimpleJSON.JSONArray;
		setVipInfo();
		
		setFirstRecharge(contents["activitylist"]["firstrecharge"]);
		setMonthCard(contents["activitylist"]["monthcard"]);
		
		// Passed to every row; when false, each row hides its bonus label.
		bool isFirstBuy = false;
		if(contents["activitylist"]["firstrecharge"]["status"].AsBool){
			isFirstBuy = true;
		}
		StartCoroutine(initRechargeList(isFirstBuy));
	}
	
	public void RechargeClick(int index){
		Debug.Log(rechargeListData[index]);
		
		// Orders one unit of the entry's element 0; an index outside the list throws here.
		orderForm(1,(string)rechargeListData[index][0]);
	}
	public void orderForm(int num,string productId){
		// The request string built by NetDataPackInc is appended to the main server's order/create
		// path as the code query value.
		string url = (string)_root.Config["MainServerURL"]+"order/create?code="+_root.NetDataPackInc.main_order_request(num,productId);
		StartCoroutine(postOrder(url));
	}
	
	/// <summary>
	/// Waits for the HTTP reply, then parses its text as JSON. Only code "0" continues, and any
	/// other code ends the coroutine without feedback. Only the whole content node is passed to the
	/// SDK; the fields read into locals are not used further.
	/// </summary>
	public IEnumerator postOrder(string _url){
		WWW www = new WWW(_url);
		yield return www;
		
		SimpleJSON.JSONNode data = SimpleJSON.JSONNode.Parse(www.text);
		string code =  data["code"].Value;
		if(code=="0"){
			SimpleJSON.JSONNode orderinfo = data["content"];
			string price = orderinfo["price"].Value;
			string orderId = orderinfo["id"].Value;
			string amount = orderinfo["amount"].Value;
			string notifyUrl = orderinfo["notifyurl"].Value;
			string title = orderinfo["title"].Value;
			EldaRaSDK.buyEldaRaSDK(orderinfo.ToString());
		}
	}

	/// <summary>
	/// Sends request "38-7" with type "2"; this class registers no handler for its reply.
	/// </summary>
	public void on_BuyMonthCard_click(EventData e){
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass();
		send["code"] = "38-7";
		send["data"]["type"] = "2";
		_root.NetProxyInc.send_to_socket_php(send,true);
	}
	
	private void hideFirstRecharge(){
		Viewer.FirstRechargeObj.SetActive(false);
		Viewer.RechargeTip2.gameObject.SetActive(false);
		// Shrinks the background to 600 to fill the space left by the hidden block.
		Viewer.RechargeBg.height = 600;
	}
	
	/// <summary>
	/// Progress toward the next level uses the golds value of the sg_vip row with id vip+1.
	/// Example: 300 golds toward a need of 500 gives bar 0.6, label "300/500" and 200 in the tip.
	/// If no row is found, the progress widgets keep their prefab values.
	/// </summary>
	private void setVipInfo(){
		int currentVip = _root.UserInfo["vip"].AsInt;
		Viewer.CurrentVipLevel.text = currentVip.ToString();
		
		if(currentVip == 14){
			Viewer.ProgressLabel.text = "MAX";
			Viewer.RechargeTip1.gameObject.SetActive(false);
		}else{
			string sql = "SELECT golds FROM sg_vip WHERE id = "+(currentVip+1);
			SQLiteQuery qurey = new SQLiteQuery(_root.ConnDBInc.DB,sql);
			if(qurey.Step()) {
				float currentNum = _root.UserInfo["golds"].AsFloat;
				int needNum = qurey.GetInteger("golds");
				float temp = currentNum/needNum;
				Viewer.ProgressBar.value = temp;
				
				Viewer.ProgressLabel.text = currentNum+"/"+needNum;
				Viewer.NextVipLevel.text = (currentVip+1).ToString();
				string tempS = "再充值$X$钻石,您将成为";
				Viewer.RechargeTip1.text = tempS.Replace("$X$",Mathf.FloorToInt(needNum-currentNum).ToString());
			}
		}
	}
	
	/// <summary>
	/// A null node or a false status hides the panel. Otherwise rewarddata is split on commas, and
	/// one icon named icon0, icon1, … is made per part. The part "1|1|0" gets a fixed diamond icon
	/// labelled with the factor; any other part goes to setRewardInfo.
	/// </summary>
	private void setFirstRecharge(SimpleJSON.JSONNode info){
		if(info == null){
			hideFirstRecharge();
			return;
		}
		if(info["status"].AsBool){
			string f_str = "首充$X$倍钻石";
			Viewer.FirstRechargName.text = f_str.Replace("$X$",info["factor"].Value);
			Viewer.RechargeTip2.text = "首次充值赠送的钻石额度最高为"+info["maxgold"].Value;
			string temp = info["rewarddata"].Value;
			// ","[0] is the char ',' needed by this Split overload.
			string[] arr = temp.Split(","[0]);
			int count = arr.Length;
			Transform grid = Viewer.Grid.transform;
			for(int i=0;i<count;i++){
				string rewardStr = arr[i];
				
				Transform rewardIcon = UnityEngine.Object.Instantiate(Viewer.IconItem) as Transform;
				rewardIcon.name = "icon"+i;
				rewardIcon.parent = grid;
				rewardIcon.localPosition = Vector3.zero;
				rewardIcon.localScale = Vector3.one;
				C_CommonIcon rewardIconControl = new C_CommonIcon();
				rewardIconControl.Build(rewardIcon.gameObject,transform);
				if(rewardStr.Equals("1|1|0")){//产出为钻石
					string i_name = "钻石$X$倍";
					rewardIconControl.Modeler.setUIInfo(1,"jinbi_xiao","props_5",5,i_name.Replace("$X$",info["factor"].Value),string.Empty);
				}else{
					rewardIconControl.Modeler.setRewardInfo(rewardStr);
				}
			}
			Viewer.Grid.Reposition();
		}else{
			hideFirstRecharge();
		}
	}
	
	
	/// <summary>
	/// The panel is hidden when the node is null or its status is false; with a true status it is
	/// left as the prefab set it.
	/// </summary>
	private void setMonthCard(SimpleJSON.JSONNode monthcard){
		if(monthcard == null){
			Viewer.MonthCardObj.SetActive(false);
			return;
		}
		if(!monthcard["status"].AsBool){
			Viewer.MonthCardObj.SetActive(false);
		}
	}
	
	
	
	private IEnumerator initRechargeList(bool first){
		int len = rechargeListData.Count;
		Transform parentMc = Viewer.Table.transform;
		
		for(int i=0;i<len;i++){
			Transform tempMc = UnityEngine.Object.Instantiate(Viewer.RechargeItem) as Transform;
			tempMc.parent = parentMc;
			tempMc.localScale = Vector3.one;
			tempMc.localPosition = Vector3.zero;
			C_RechargeItem rechargeItemControl = new C_RechargeItem();
			rechargeItemControl.Build(tempMc.gameObject,transform);
			
			rechargeItemControl.Modeler.setInfo(rechargeListData[i],i,first);
		}
		// Waits until the end of the frame so that Reposition and ResetPosition see the newly
		// parented rows.
		yield return new WaitForEndOfFrame();
		Viewer.Table.Reposition();
		Viewer.ScrollView.ResetPosition();
	}
	
	public void on_VipBtn_click(EventData e){
		C_VIP c = new C_VIP();
		_root.MVCManagerInc.add_control("C_VIP",c);
	}
	public void on_close_click(EventData e){
		_root.MVCManagerInc.del_control("C_Recharge");
		//发送关闭消息
		EventCenter.instance().asyn_send(this,"checkNextNode",null);
	}
	
	/// <summary>
	/// Both branches close this screen. The else branch also opens the WonderfulActivity control
	/// from config and calls returnActivity("16") on its model.
	/// </summary>
	private void on_monthGift_click(){
		if(isMonthGiftOpen){
			on_close_click(null);
		}else{
			on_close_click(null);
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["WonderfulActivity"]);
			(_root.MVCManagerInc.get_model("C_WonderfulActivity") as M_WonderfulActivity).returnActivity("16");
			//发送关闭消息
			EventCenter.instance().asyn_send(this,"checkNextNode",null);
			
		}
	}
	
	public void haideMonthGiftButton(){
		Viewer.MonthGiftBtn.gameObject.SetActive(false);
	}
}
