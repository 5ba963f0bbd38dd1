/*
 * The popup for one elite point: setInfo keeps the point's entry from the elite list and reads its
 * display row from sg_point, and Fight builds a 17-3 request from that entry and hands it to the
 * copies screen's fight, which starts the battle proxy.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Elite point popup: name, stars, stamina cost (sg_point) and attempts left; Fight starts 17-3.
/// </summary>
public class M_ElitePoint : ModelBase {
	public V_ElitePoint Viewer;
	public C_ElitePoint Controler;

	private JSONNode point;

	public void init() {
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
		Viewer.FightBtn.onClick.Add(new EventDelegate(this, "on_FightBtn_click", new EventData(this, null)));
	}

	public void setInfo(JSONNode _point, string remainNums) {
		point = _point;
		JSONNode row = _root.getData("sg_point", point["point_id"]);
		Viewer.Name.text = row["name"];
		Viewer.Physical.text = row["physical"];
		Viewer.Stars.text = (string)point["stars"] + "/3";
		// remainNums is the shared elite count passed in by the elite tab, which opens this popup
		// only while it is above zero, so the Fight button does not check it again.
		Viewer.RemainNums.text = remainNums;
	}

	public void on_FightBtn_click(EventData e) {
		JSONNode request = new JSONClass();
		request["code"] = "17-3";
		request["copy_id"] = point["copy_id"];
		request["point_id"] = point["point_id"];
		(_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).fight(request);
		// The popup is removed right after fight() has added the battle proxy and sent its first
		// round.
		_root.MVCManagerInc.del_control("C_ElitePoint");
	}

	public void on_CloseBtn_click(EventData e) {
		_root.MVCManagerInc.del_control("C_ElitePoint");
	}
}
