using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Starts a fight for a screen: sends its battle request (the code, and the other fields as data unless
/// it brings its own data), plays each round's reply in C_Battle, and at the end shows the result and
/// goes back. SelectPointData is the screen's request; the result screens read it.
/// </summary>
public class M_BattleProxy : ModelBase {

	public C_BattleProxy Controler;

	public JSONNode SelectPointData;

	private string NowCode = string.Empty;
	private int ClickType = 0;
	private bool Won;

	public void get_data(JSONNode _req) {
		SelectPointData = _req;
		NowCode = _req["code"];
		Won = false;
		C_Battle battle = new C_Battle();
		_root.MVCManagerInc.add_control("C_Battle", battle);
		// An activity copy's point has the copy's id.
		string point = _req["point_id"] != null ? (string)_req["point_id"] : (string)_req["activitycopy_id"];
		battle.Modeler.set_data(NowCode, point);
		battle.Modeler.IsStory = NowCode == "17-2" && is_story_point(point);
		get_data(NowCode, 1);
	}

	/// <summary>
	/// Asks for a round of the fight.
	/// </summary>
	public void get_data(string _code, int _round) {
		JSONNode data = SelectPointData["data"];
		if (data == null) {
			data = new JSONClass();
			foreach (KeyValuePair<string, JSONNode> item in SelectPointData as JSONClass) {
				if (item.Key != "code") {
					data[item.Key] = item.Value;
				}
			}
		}
		data["round"].AsInt = _round;
		JSONNode req = new JSONClass();
		req["code"] = _code;
		req["data"] = data;
		EventCenter.instance().asyn_add(this, reply_name());
		EventCenter.instance().asyn_add(this, reply_name() + "_error");
		_root.NetProxyInc.send_to_socket_php(req, true);
	}

	public void Php_11_6(EventData _ED) { reply(_ED); }
	public void Php_14_15(EventData _ED) { reply(_ED); }
	public void Php_17_2(EventData _ED) { reply(_ED); }
	public void Php_17_3(EventData _ED) { reply(_ED); }
	public void Php_17_4(EventData _ED) { reply(_ED); }
	public void Php_27_3(EventData _ED) { reply(_ED); }
	public void Php_28_5(EventData _ED) { reply(_ED); }
	public void Php_29_2(EventData _ED) { reply(_ED); }
	public void Php_29_9(EventData _ED) { reply(_ED); }
	public void Php_33_2(EventData _ED) { reply(_ED); }
	public void Php_33_7(EventData _ED) { reply(_ED); }
	public void Php_34_2(EventData _ED) { reply(_ED); }
	public void Php_34_7(EventData _ED) { reply(_ED); }
	public void Php_35_2(EventData _ED) { reply(_ED); }
	public void Php_36_30(EventData _ED) { reply(_ED); }
	public void Php_39_5(EventData _ED) { reply(_ED); }
	public void Php_11_6_error(EventData _ED) { refused(_ED); }
	public void Php_14_15_error(EventData _ED) { refused(_ED); }
	public void Php_17_2_error(EventData _ED) { refused(_ED); }
	public void Php_17_3_error(EventData _ED) { refused(_ED); }
	public void Php_17_4_error(EventData _ED) { refused(_ED); }
	public void Php_27_3_error(EventData _ED) { refused(_ED); }
	public void Php_28_5_error(EventData _ED) { refused(_ED); }
	public void Php_29_2_error(EventData _ED) { refused(_ED); }
	public void Php_29_9_error(EventData _ED) { refused(_ED); }
	public void Php_33_2_error(EventData _ED) { refused(_ED); }
	public void Php_33_7_error(EventData _ED) { refused(_ED); }
	public void Php_34_2_error(EventData _ED) { refused(_ED); }
	public void Php_34_7_error(EventData _ED) { refused(_ED); }
	public void Php_35_2_error(EventData _ED) { refused(_ED); }
	public void Php_36_30_error(EventData _ED) { refused(_ED); }
	public void Php_39_5_error(EventData _ED) { refused(_ED); }

	/// <summary>
	/// The round's reply goes to the battle, with the request code as "requestcode".
	/// </summary>
	private void reply(EventData _ED) {
		Destroy();
		JSONNode data = _ED.Data as JSONNode;
		data["requestcode"] = NowCode;
		// Items the fight wins (a snatch's piece) go into the bag.
		if (data["content"]["itemlist"] is JSONArray) {
			_root.BagDataInc.analyseArrayDatas(data["content"]["itemlist"] as JSONArray);
		}
		(_root.MVCManagerInc.get_model("C_Battle") as M_Battle).data_in(_ED);
	}

	/// <summary>
	/// A refused fight ends the battle (MainCore showed the code's text); short of stamina (1012) or
	/// endurance (1013), the popup offering the potion opens.
	/// </summary>
	private void refused(EventData _ED) {
		Destroy();
		back();
		int code = (_ED.Data as JSONNode)["code"].AsInt;
		if (code == 1012 || code == 1013) {
			C_NotEnoughTips tips = new C_NotEnoughTips();
			_root.MVCManagerInc.add_control("C_NotEnoughTips", tips);
			tips.Modeler.setItemId(code);
		}
	}

	/// <summary>
	/// The mine and championship fights open their own result screens; the others show the title
	/// and button on the battle view.
	/// </summary>
	public void show_result(bool _win) {
		M_Battle battle = _root.MVCManagerInc.get_model("C_Battle") as M_Battle;
		Won = _win;
		ControlBase result = null;
		switch (NowCode) {
		case "29-2":
			result = _win ? (ControlBase)new C_OccupyFightWin() : new C_OccupyFightLost();
			break;
		case "29-9":
			result = _win ? (ControlBase)new C_GrabFightWin() : new C_GrabFightLost();
			break;
		case "34-2":
		case "34-7":
			result = new C_PkFightResult();
			break;
		}
		if (result != null) {
			string key = result.GetType().Name;
			_root.MVCManagerInc.add_control(key, result);
			_root.MVCManagerInc.send(key, "getFileContent", battle.BattleData);
			return;
		}
		battle.Viewer.ResultTitle.text = _win ? "战斗胜利" : "战斗失败";
		battle.Viewer.ResultTitle.gameObject.SetActive(true);
		battle.Viewer.ResultBt.gameObject.SetActive(true);
		battle.Viewer.ResultBt.onClick.Add(new EventDelegate(this, "on_ResultBt_click", new EventData(this)));
	}

	public void on_ResultBt_click(EventData _ED) {
		back();
	}

	/// <summary>
	/// Closes the battle. The first fight of a new player goes on to the home screen; a copy fight
	/// shows the copy screen again, a tower, contest or snatch fight its screen.
	/// </summary>
	private void back() {
		_root.MVCManagerInc.del_control("C_Battle");
		if (_root.isNewUserFight) {
			_root.isNewUserFight = false;
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
		}
		else if (NowCode.StartsWith("17-")) {
			_root.MVCManagerInc.add_control("C_Duplicate", null);
		}
		else if (NowCode == "33-2") {
			// The tower is built again; after a win it climbs from the floor below.
			_root.MVCManagerInc.del_control("C_TrialTower");
			_root.MVCManagerInc.add_control("C_TrialTower", new C_TrialTower());
			(_root.MVCManagerInc.get_model("C_TrialTower") as M_TrialTower).isBattleReturn = Won;
		}
		else if (NowCode == "39-5") {
			// The contest screen is built again, so its counts come from a new 39-1.
			_root.MVCManagerInc.del_control("C_Contest");
			_root.MVCManagerInc.add_control("C_Contest", new C_Contest());
		}
		else if (NowCode == "27-3") {
			// The raid list closes and the snatch screen shows again on the fight's tab, its pieces counted anew.
			_root.MVCManagerInc.del_control("C_TreasureRobList");
			(_root.MVCManagerInc.get_model("C_Treasure") as M_Treasure).on_TabBtn_click(new EventData(this, null, SelectPointData["currentIndex"].AsInt));
			_root.MVCManagerInc.add_control("C_Treasure", null);
		}
		SceneConfig.instance().PlayMainAudio();
	}

	/// <summary>
	/// Whether the copy point was cleared before: the copy screen sends the point's "stars" with the
	/// request (0 until cleared).
	/// </summary>
	public bool get_normalcopy_point_pass() {
		return SelectPointData["stars"].AsInt > 0;
	}

	public void setClickType(JSONNode _type) {
		ClickType = _type["typevalue"].AsInt;
	}

	public int getClickType() {
		return ClickType;
	}

	/// <summary>
	/// A point with story armies plays its story lines (BattleStoryDecode).
	/// </summary>
	private bool is_story_point(string _pointId) {
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, "SELECT story_army_ids FROM sg_point WHERE id = ?");
		qr.Bind(_pointId);
		bool story = qr.Step() && qr.GetString("story_army_ids") != string.Empty;
		qr.Release();
		return story;
	}

	private string reply_name() {
		return "Php_" + NowCode.Replace('-', '_');
	}

	public void Destroy() {
		EventCenter.instance().remove(this, reply_name());
		EventCenter.instance().remove(this, reply_name() + "_error");
	}
}
