/*
 * Shows the cumulative login-day rewards. init registers for the 30-1 list reply and the 30-2
 * claim reply, then requests the list. The list reply builds one sign-in item per entry and keeps
 * them in controlList in reply order. A claim reply opens a reward window and refreshes each item
 * by index, so it depends on the claim reply listing the same entries in the same order. Destroy
 * unregisters both events.
 */
using System.Collections;
using UnityEngine;

using SimpleJSON;

public class M_LoginDays : ModelBase {

	public V_LoginDays Viewer;	
	public C_LoginDays Controler;

	ArrayList controlList;
	
	public M_LoginDays()
	{
		
	}
	
	public void init()
	{
		controlList = new ArrayList();
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this)));
		// Registered before the list request below goes out.
		EventCenter.instance().asyn_add(this, "Php_30_1");
		EventCenter.instance().asyn_add(this, "Php_30_2");
		
		loginDaysList();
	}
	
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_30_1");
		EventCenter.instance().remove(this,"Php_30_2");
	}
	
	public void on_close_click(EventData e)
	{
		// Closing loads the home screen through its config entry rather than removing this
		// control.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}
	/***
	 * 请求累积登陆天数签到列表
	 */
	private void loginDaysList(){
		JSONNode sendData = new JSONClass();
		sendData["code"] = "30-1";
		sendData["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(sendData, true);
	}
	
	public void Php_30_1(EventData e){
		JSONArray item = (e.Data as JSONNode)["content"]["logindayslist"] as JSONArray;
		initList(item);
	}
	/***
	 * 累积登陆天数请求领取
	 */
	public void Php_30_2(EventData e){
		JSONNode _data = (e.Data as JSONNode)["content"];
		JSONNode reward = _data["rewards"];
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
		
		// Entry i refreshes item i, which initList built.
		JSONArray listData = _data["logindayslist"] as JSONArray;		
		int length = listData.Count;
		C_SignInItem item;
		JSONNode data;
		for(int i=0;i<length;i++){
			data = listData[i];
			item = controlList[i] as C_SignInItem;
			item.Modeler.refreshInfo(data);
		}
	}
	
	private void initList(JSONArray listData)
	{
		int length = listData.Count;
		JSONNode data;
		Transform instantiate;
		Transform itemParent = Viewer.Grid.transform;
		C_SignInItem itemC;
		int tempIndex = 0;
		for(int i=0;i<length;i++){
			data = listData[i];
			// tempIndex keeps the first completed index; a completed entry at index 0 leaves it at
			// zero, so the search goes on to later entries.
			if(tempIndex == 0 && data["status"].Value == "completed"){
				tempIndex = i;
			}
			instantiate = Instantiate(Viewer.SignInItemMC) as Transform;
			instantiate.name = "item"+i;
			instantiate.parent = itemParent;
			instantiate.localPosition = Vector3.zero;
			instantiate.localScale = Vector3.one;
			itemC = new C_SignInItem();
			itemC.Build(instantiate.gameObject,this.transform);
			// Mode 2 marks cumulative-login items, so their claim sends 30-2.
			itemC.Modeler.setInfo(data,2);
			
			controlList.Add(itemC);
		}		
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
		
		// Scrolls the first claimable row toward the top: a first completed entry at index 5 moves
		// the view up 4 × cellHeight, and the row count is capped at 16; indices 0 and 1 do not
		// scroll.
		if(tempIndex > 1){
			tempIndex = Mathf.Min(tempIndex-1,16);
			Vector3 endV3 = Viewer.ScrollView.transform.localPosition;
			endV3.y = endV3.y + Viewer.Grid.cellHeight * tempIndex;
			SpringPanel.Begin(Viewer.ScrollView.gameObject,endV3,13.0f);
		}
	}
} // M_LoginDays
