using UnityEngine;
using SimpleJSON;

/// <summary>
/// Copies screen: owns the copy data (17-1) and the tab bodies. Tab 0 elite and 2 activity live in
/// the view "V_DuplicateOther", tab 1 normal in "V_Duplicate"; the view is built on the first reply.
/// </summary>
public class M_Duplicate : ModelBase {
	public V_Duplicate Viewer;
	public C_Duplicate Controler;

	private int selectTab = 1;
	private JSONNode copyData;
	private C_NormalCopy normalCopy;
	private C_EliteCopy eliteCopy;
	private C_ActivityCopy activityCopy;

	public void init() {
		EventCenter.instance().asyn_add(this, "Php_17_1");
		EventCenter.instance().asyn_add(this, "Php_17_5");
		EventCenter.instance().asyn_add(this, "Php_17_7");
		EventCenter.instance().asyn_add(this, "RefreshUserInfo");
		refreshPanel();
	}

	public void Destroy() {
		EventCenter.instance().remove(this, "Php_17_1");
		EventCenter.instance().remove(this, "Php_17_5");
		EventCenter.instance().remove(this, "Php_17_7");
		EventCenter.instance().remove(this, "RefreshUserInfo");
	}

	public void refreshPanel() {
		JSONNode request = new JSONClass();
		request["code"] = "17-1";
		request["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(request, true);
	}

	/// <summary>
	/// Tab shown when the view is built: 0 elite, 1 normal, 2 activity.
	/// </summary>
	public void setInitSelectTab(int tab) {
		selectTab = tab;
	}

	/// <summary>
	/// Builds the view the tab belongs to (replacing the other one) with its tab bodies, then shows the tab.
	/// </summary>
	public void initTabList(int tab) {
		selectTab = tab;
		string view = tab == 1 ? "V_Duplicate" : "V_DuplicateOther";
		if (Controler.ViewerGameObj == null || Controler.ViewerGameObj.name != view) {
			if (Controler.ViewerGameObj != null)
				UnityEngine.Object.Destroy(Controler.ViewerGameObj);
			if (normalCopy != null)
				normalCopy.Destroy();
			if (eliteCopy != null) {
				eliteCopy.Destroy();
				activityCopy.Destroy();
			}
			normalCopy = null;
			eliteCopy = null;
			activityCopy = null;
			Controler.showView(view);
			Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));
			if (tab == 1) {
				normalCopy = new C_NormalCopy();
				normalCopy.Build(Viewer.NormalCopy, transform);
			} else {
				eliteCopy = new C_EliteCopy();
				eliteCopy.Build(Viewer.EliteCopy, transform);
				activityCopy = new C_ActivityCopy();
				activityCopy.Build(Viewer.ActivityCopy, transform);
				Viewer.EliteTabBtn.onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, null, 0)));
				Viewer.ActivityTabBtn.onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, null, 2)));
			}
		}
		if (tab != 1) {
			Viewer.EliteCopy.SetActive(tab == 0);
			Viewer.ActivityCopy.SetActive(tab == 2);
		}
		refreshTabs();
	}

	public void on_tab_click(EventData e) {
		initTabList((int)e.Data);
	}

	public void on_ReturnBtn_click(EventData e) {
		_root.MVCManagerInc.add_control_json(_root.MVCConfig[selectTab == 1 ? "Home" : "Activity"]);
	}

	/// <summary>
	/// The first reply builds the view and drops the screen left behind; later ones redraw.
	/// </summary>
	public void Php_17_1(EventData e) {
		copyData = (e.Data as JSONNode)["content"];
		if (Controler.ViewerGameObj == null)
			initTabList(selectTab);
		else
			refreshTabs();
		_root.MVCManagerInc.del_unuse_control();
	}

	public void Php_17_5(EventData e) {
		bought(e);
	}

	public void Php_17_7(EventData e) {
		bought(e);
	}

	private void bought(EventData e) {
		SceneConfig.instance().show_systemTips("购买成功");
		_root.RefreshPurse((e.Data as JSONNode)["content"]["purse"]);
		Php_17_1(e);
	}

	/// <summary>
	/// Stamina shown on the screen, also after a potion or a reward changed it.
	/// </summary>
	public void RefreshUserInfo() {
		if (Viewer != null)
			Viewer.Physical.text = (string)_root.UserInfo["physical"] + "/" + (string)_root.UserInfo["physicaldata"][2];
	}

	private void refreshTabs() {
		RefreshUserInfo();
		if (selectTab == 1) {
			normalCopy.Modeler.setInfo(copyData);
		} else {
			eliteCopy.Modeler.setInfo(copyData);
			activityCopy.Modeler.setInfo(copyData);
		}
	}

	/// <summary>
	/// Starts a copy fight (17-2 normal, 17-3 elite, 17-4 activity) through a new battle proxy.
	/// </summary>
	public void fight(JSONNode request) {
		C_BattleProxy proxy = new C_BattleProxy();
		_root.MVCManagerInc.add_control("C_BattleProxy", proxy);
		request["round"].AsInt = 1;
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", request);
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}

	/// <summary>
	/// No attempts left: mark 1 buys elite attempts, mark 2 those of the activity copy id.
	/// </summary>
	public void showBuyCountTips(int mark, string title, JSONNode info, string id) {
		C_BuyCountTips tips = new C_BuyCountTips();
		_root.MVCManagerInc.add_control("C_BuyCountTips", tips);
		tips.Modeler.setInfo(mark, title, info["buynums"], info["remainnums"], _root.UserInfo["vip"]);
		tips.Modeler.setData(id);
	}

	public void buyEliteCopyCount() {
		JSONNode request = new JSONClass();
		request["code"] = "17-5";
		request["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(request, true);
	}

	public void buyActivityCopyCount(string activityCopyId) {
		JSONNode request = new JSONClass();
		request["code"] = "17-7";
		request["data"] = new JSONClass();
		request["data"]["activitycopy_id"] = activityCopyId;
		_root.NetProxyInc.send_to_socket_php(request, true);
	}

	/// <summary>
	/// Fills the point slots of a tab (name from sg_point, stars) and hides the slots left over.
	/// </summary>
	public void showPoints(JSONArray points, MVCEventTrigger[] btns, UILabel[] names, UILabel[] stars) {
		for (int i = 0; i < btns.Length; i++) {
			bool used = i < points.Count;
			btns[i].gameObject.SetActive(used);
			names[i].gameObject.SetActive(used);
			stars[i].gameObject.SetActive(used);
			if (used) {
				names[i].text = _root.getData("sg_point", points[i]["point_id"])["name"];
				stars[i].text = (string)points[i]["stars"] + "/3";
			}
		}
	}
}
