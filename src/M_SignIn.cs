/*
 * Shows the consecutive sign-in rewards. init listens for the 30-1 list reply and the 30-3 claim
 * reply, then requests the list; the list reply builds one sign-in item per successionslist entry
 * in controlList. A claim reply opens the reward window, refreshes every item by position and
 * sends checkNextNode, which the close button also sends after returning home. The login-days
 * screen requests the same 30-1 code, and each screen reads its own list from the reply.
 */
using System.Collections;
using UnityEngine;

using SimpleJSON;

public class M_SignIn : ModelBase {

	public V_SignIn Viewer;	
	public C_SignIn Controler;

	ArrayList controlList;
	
	public M_SignIn()
	{
		
	}
	
	public void init()
	{
		controlList = new ArrayList();
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this)));
		EventCenter.instance().asyn_add(this, "Php_30_1");
		EventCenter.instance().asyn_add(this, "Php_30_3");
		
		signInList();
	}
	
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_30_1");
		EventCenter.instance().remove(this,"Php_30_3");
	}
	
	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
		// Closing both returns home and sends checkNextNode.
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}
	/***
	 * 请求连续签到列表
	 */
	private void signInList(){
		JSONNode sendData = new JSONClass();
		sendData["code"] = "30-1";
		sendData["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(sendData, true);
	}
	
	public void Php_30_1(EventData e){
		JSONArray item = (e.Data as JSONNode)["content"]["successionslist"] as JSONArray;
		initList(item);
	}
	/***
	 * 连续签到请求领取
	 */
	public void Php_30_3(EventData e){
		JSONNode data = (e.Data as JSONNode)["content"];
	
		JSONNode reward = data["rewards"];
		RewardData wardData = new RewardData();
		wardData.init(_root,reward);
		//---------------打开弹出框
		Transform windowInstantiate = Instantiate(Viewer.SignInRewardMC) as Transform;
		windowInstantiate.parent = Viewer.transform;
		windowInstantiate.localPosition = Vector3.zero;
		windowInstantiate.localScale = Vector3.one;
		C_RewardWindow rewardC = new C_RewardWindow();
		_root.MVCManagerInc.add_control("C_RewardWindow",rewardC);
		rewardC.Build(windowInstantiate.gameObject,this.transform);
		rewardC.Modeler.setInfo(wardData);
		
		// The claim reply's list must match the item order that initList built, since entry i
		// refreshes item i.
		JSONArray listData = data["successionslist"] as JSONArray;		
		int length = listData.Count;
		C_SignInItem item;
		JSONNode info;
		for(int i=0;i<length;i++){
			info = listData[i];
			item = controlList[i] as C_SignInItem;
			item.Modeler.refreshInfo(info);
		}
		// Sent after the items refresh; the reward window sends it again when it closes.
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}
	
	private void initList(JSONArray listData)
	{
		int length = listData.Count;
		JSONNode data;
		Transform instantiate;
		Transform itemParent = Viewer.Grid.transform;
		C_SignInItem itemC;
		for(int i=0;i<length;i++){
			data = listData[i];
			instantiate = Instantiate(Viewer.SignInItemMC) as Transform;
			instantiate.name = "item"+i;
			instantiate.parent = itemParent;
			instantiate.localPosition = Vector3.zero;
			instantiate.localScale = Vector3.one;
			itemC = new C_SignInItem();
			itemC.Build(instantiate.gameObject,this.transform);
			// Mode 1 marks consecutive sign-in items, so their claim sends 30-3.
			itemC.Modeler.setInfo(data,1);
			
			controlList.Add(itemC);
		}		
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
	}
} // M_SignIn
