/*
 * Model of the activity hub. init registers Php_38_1 and requests the activity configuration. The
 * reply keeps only entries whose status is "true", builds one button per kept entry inside the
 * scroll view, and opens the sub-control of the first or a remembered activity. Selecting an
 * activity, whether from the reply or from showActivity, deletes the previously opened sub-control
 * through the MVC manager, adds the new one and records its name in previewStr. Every button model
 * is then refreshed so only the selected id shows as selected.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;

public class M_WonderfulActivity : ModelBase 
{
	public V_WonderfulActivity Viewer;
	public C_WonderfulActivity Controler;
	/// <summary>
	/// Holds the open activities in server order; a position in this list is also the button's
	/// index and scroll step.
	/// </summary>
	private List<JSONNode> jsonList = new List<JSONNode>();
	private ArrayList itemList = new ArrayList();
	/// <summary>
	/// Set by returnActivity; when true, the next config reply reopens retrunId instead of the
	/// first activity.
	/// </summary>
	private bool isRetrun = false;
	private string retrunId;
	/// <summary>
	/// Name of the sub-control currently registered with the MVC manager, or empty before the first
	/// one is added.
	/// </summary>
	private string previewStr = string.Empty;
	/// <summary>
	/// Indexed directly by the numeric activity id, so entry 0 is a filler and an id past the last
	/// index throws in the item's init.
	/// </summary>
	private string[] iconNameArr = {"0","btn_shouchong","btn_grow","btn_eat","btn_welfare","btn_vip_welfare","btn_mystery_shop","btn_sign","btn_mystery_people",
		"btn_tanbao","btn_xianshishenjiang","累积消费","btn_a_001","btn_denglulibao","精灵变身","btn_zhuanpan","btn_yueka","btn_a_002","周末商人"};

	public void init()
	{
		EventCenter.instance().asyn_add(this,"Php_38_1");
		sendPhp();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this,"Php_38_1");
	}

	private void sendPhp()
	{
		JSONNode param = new JSONClass();
		param["code"] = "38-1";//获取活动配置接口
		param["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(param, true);
	}

	private void Php_38_1(EventData e)
	{
		JSONNode receiveJson = e.Data as JSONNode;
		JSONArray configJsonArr = receiveJson["content"] as JSONArray;
		getOpenList(configJsonArr);
		initItmeList();
		if(!isRetrun)
		{
			// Assumes at least one open activity; with none, jsonList[0] throws.
			selectActivity(jsonList[0]["id"]);
		}
		else
		{
			int currentIndex =getIndexById(retrunId);
			selectActivity(retrunId);
			refreshButtonState(retrunId,currentIndex);
			// Moves the scroll view to x = -121.5 per index, so index 3 targets -364.5; an id not
			// in the list gives index -1 and a target of 121.5.
			SpringPanel.Begin(Viewer.ScrollView.gameObject,new Vector3(-121.5f*currentIndex,0,0),100);
		}
	}

	private void getOpenList(JSONArray jsonArray)
	{
		foreach(JSONNode itemJson in jsonArray)
		{
			string status = itemJson["status"];
			// SimpleJSON converts the node to a string, so only an exact "true" keeps the entry.
			if(status == "true")
			{
				jsonList.Add(itemJson);
			}
		}
	}

	private void initItmeList()
	{
		for( int i = 0; i < jsonList.Count; i++ )
		{
			JSONNode holderJson = jsonList[i];
			string id = holderJson["id"];
			string name = holderJson["name"];
			string status = holderJson["status"];
			string tips = holderJson["tips"];
			Transform itemTransform = Instantiate(Viewer.Item) as Transform;
			itemTransform.parent = Viewer.ScrollView.transform;
			// Buttons sit 120 units apart starting at x = -198, so the third button (i = 2) is at
			// 42.
			itemTransform.localPosition = new Vector3(-198+120*i,0,0);
			itemTransform.localScale = Vector3.one;
			C_WonderfulActivityItem nextController = new C_WonderfulActivityItem();
			// The item model is parented under this model's transform, and its view is the button
			// just instantiated.
			nextController.Build(itemTransform.gameObject,transform);
			// init comes after Build because it uses the Viewer that Build attached.
			nextController.Modeler.init(id,name,i,iconNameArr,tips);
			itemList.Add(nextController);
		}
	}

	public void showActivity(JSONNode jsonData)
	{
		selectActivity(jsonData["id"]);
		// index comes back as a string from the item's click payload, so it is read with AsInt.
		refreshButtonState(jsonData["id"],jsonData["index"].AsInt);
	}

	private void refreshButtonState(string id,int index)
	{
		for (int i = 0; i < itemList.Count; i++ )
		{
			C_WonderfulActivityItem controller = itemList[i] as C_WonderfulActivityItem;
			controller.Modeler.refreshButtonItem(id);
		}
	}

	public void selectActivity(string id)
	{
		// The old panel is removed before the new one is added.
		if(previewStr != string.Empty)
		{
			_root.MVCManagerInc.del_control(previewStr);
		}
		switch(id)
		{
		case "7":
			C_MonthSign nextController = new C_MonthSign();
			_root.MVCManagerInc.add_control("C_MonthSign",nextController);
			previewStr = "C_MonthSign";
			break;
		case "5":
			C_VIPWelfare nextController5 = new C_VIPWelfare();
			_root.MVCManagerInc.add_control("C_VIPWelfare",nextController5);
			previewStr = "C_VIPWelfare";
			break;
		case "6":
			C_MysticalShop nextController6 = new C_MysticalShop();
			_root.MVCManagerInc.add_control("C_MysticalShop",nextController6);
			previewStr = "C_MysticalShop";
			break;
		case "8":
			C_MysticalPeople nextController8 = new C_MysticalPeople();
			_root.MVCManagerInc.add_control("C_MysticalPeople",nextController8);
			previewStr = "C_MysticalPeople";
			break;
		// Ids 11 and 14 add nothing, and id 12 only shows a system tip; these ids and any unlisted
		// id leave previewStr as it was.
		case "11"://累积消费
			break;
		case "16":
			C_MonthGift nextController16 = new C_MonthGift();
			_root.MVCManagerInc.add_control("C_MonthGift",nextController16);
			previewStr = "C_MonthGift";
			break;
		case "18":
			C_WeekenShop nextController18 = new C_WeekenShop();
			_root.MVCManagerInc.add_control("C_WeekenShop",nextController18);
			previewStr = "C_WeekenShop";
			break;
		case "10":
			C_LimitHero nextController10 = new C_LimitHero();
			_root.MVCManagerInc.add_control("C_LimitHero",nextController10);
			previewStr = "C_LimitHero";
			break;
		case "9":
			C_SearchTreasure nextController9 = new C_SearchTreasure();
			_root.MVCManagerInc.add_control("C_SearchTreasure",nextController9);
			previewStr = "C_SearchTreasure";
			break;
		case "14":
			break;
		case "4":
			C_WelfareActivity nextController4 = new C_WelfareActivity();
			_root.MVCManagerInc.add_control("C_WelfareActivity",nextController4);
			previewStr = "C_WelfareActivity";
			break;
		case "17":
			C_LimitExchange nextController17 = new C_LimitExchange();
			_root.MVCManagerInc.add_control("C_LimitExchange",nextController17);
			previewStr = "C_LimitExchange";
			break;
		case "15":
			C_LuckyTurn nextController15= new C_LuckyTurn();
			_root.MVCManagerInc.add_control("C_LuckyTurn",nextController15);
			previewStr = "C_LuckyTurn";
			break;
		case "13":
			C_TotalLoginReward nextController13 = new C_TotalLoginReward();
			_root.MVCManagerInc.add_control("C_TotalLoginReward",nextController13);
			previewStr = "C_TotalLoginReward";
			break;
		case "12":
			SceneConfig.instance().show_systemTips("功能暂未开放！");
			break;
		case "3":
			C_AddPhysical nextController3 = new C_AddPhysical();
			_root.MVCManagerInc.add_control("C_AddPhysical",nextController3);
			previewStr = "C_AddPhysical";
			break;
		case "2":
			C_GrowthProject nextController2 = new C_GrowthProject();
			_root.MVCManagerInc.add_control("C_GrowthProject",nextController2);
			previewStr = "C_GrowthProject";
			break;
		case "1":
			C_FirstRecharge nextController1 = new C_FirstRecharge();
			_root.MVCManagerInc.add_control("C_FirstRecharge",nextController1);
			previewStr = "C_FirstRecharge";
			break;
		}
	}

	public void returnActivity(string id)
	{
		// Takes effect on the next 38-1 reply, so it must be called before that reply is handled.
		isRetrun = true;
		retrunId = id;
	}
	private int getIndexById(string id)
	{
		foreach(JSONNode itemJson in jsonList )
		{
			string _id = itemJson["id"];
			if(id == _id)
			{
				// Returns the first match's position, or -1 when no open activity has this id.
				return jsonList.IndexOf(itemJson);
			}
		}
		return -1;
	}
	
}
