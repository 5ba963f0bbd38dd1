/*
 * Runs the level-gift window. init hooks the close button and both server replies, then asks for
 * the list. The list reply builds one row controller per entry and keeps them in controlList in
 * list order. Each claim reply opens a reward window and refreshes those same rows by position.
 */
using System.Collections;
using UnityEngine;

using SimpleJSON;

/// <summary>
/// Level-up gift list; "31-1" gives "levelgiftlist", and a row's claim ("31-2" with the level,
/// sent by M_SignInItem type 3) gives the rewards and the list's new states.
/// </summary>
public class M_LevelGift : ModelBase {

	public V_LevelGift Viewer;	
	public C_LevelGift Controler;

	/// <summary>
	/// Holds the C_SignInItem controllers in the order of the first list reply. Php_31_2 uses that
	/// position to match reply entries to rows.
	/// </summary>
	ArrayList controlList;
	
	public M_LevelGift()
	{
		
	}
	
	public void init()
	{
		// The list must exist before the list reply arrives, because initList adds to it.
		controlList = new ArrayList();
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this)));
		// Both handlers are registered before levelGiftList sends the request, so a reply cannot
		// arrive unheard.
		EventCenter.instance().asyn_add(this, "Php_31_1");
		EventCenter.instance().asyn_add(this, "Php_31_2");
		
		levelGiftList();
	}
	
	/// <summary>
	/// Removes exactly the two handlers that init registered.
	/// </summary>
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_31_1");
		EventCenter.instance().remove(this,"Php_31_2");
	}
	
	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}
	/***
	 * 请求等级礼包列表
	 */
	private void levelGiftList(){
		JSONNode sendData = new JSONClass();
		sendData["code"] = "31-1";
		// The list request carries no parameters.
		sendData["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(sendData, true);
	}
	
	public void Php_31_1(EventData e){
		JSONArray item = (e.Data as JSONNode)["content"]["levelgiftlist"] as JSONArray;
		initList(item);
	}
	/***
	 * 等级礼包请求领取
	 */
	public void Php_31_2(EventData e){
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
		
		// Entry i of the refreshed list updates the i-th row built by initList, so both replies
		// must list the gifts in the same order.
		JSONArray listData = data["levelgiftlist"] as JSONArray;
		int length = listData.Count;
		C_SignInItem item;
		for(int i=0;i<length;i++){
			item = controlList[i] as C_SignInItem;
			item.Modeler.refreshInfo(listData[i]);
		}
	}
	
	private void initList(JSONArray listData)
	{
		int length = listData.Count;
		Transform instantiate;
		Transform itemParent = Viewer.Grid.transform;
		C_SignInItem itemC;
		for(int i=0;i<length;i++){
			instantiate = Instantiate(Viewer.SignInItemMC) as Transform;
			// Rows are named "item0", "item1" and so on, by list index.
			instantiate.name = "item"+i;
			instantiate.parent = itemParent;
			instantiate.localPosition = Vector3.zero;
			instantiate.localScale = Vector3.one;
			itemC = new C_SignInItem();
			itemC.Build(instantiate.gameObject,this.transform);
			// Mode 3 makes a claim send "31-2" with the level.
			itemC.Modeler.setInfo(listData[i],3);
			
			controlList.Add(itemC);
		}		
		// Repositioning waits until every row is parented, and then the scroll view is reset to
		// its start.
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
	}
} // M_LevelGift
