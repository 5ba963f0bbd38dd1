using UnityEngine;
using SimpleJSON;

/// <summary>
/// Activity tab: each copy (sg_copy; its sg_point row has the same id) has its own daily attempts; a copy
/// starts its 17-4 fight, or the buy tip once no attempt is left.
/// </summary>
public class M_ActivityCopy : ModelBase {
	public V_ActivityCopy Viewer;
	public C_ActivityCopy Controler;

	private JSONArray copys;

	public void init() {
		for (int i = 0; i < Viewer.CopyBtns.Length; i++)
			Viewer.CopyBtns[i].onClick.Add(new EventDelegate(this, "on_copy_click", new EventData(this, null, i)));
	}

	public void setInfo(JSONNode content) {
		copys = content["activitylist"] as JSONArray;
		for (int i = 0; i < Viewer.CopyBtns.Length; i++) {
			bool used = i < copys.Count;
			Viewer.CopyBtns[i].gameObject.SetActive(used);
			Viewer.CopyNames[i].gameObject.SetActive(used);
			Viewer.RemainNums[i].gameObject.SetActive(used);
			if (used) {
				Viewer.CopyNames[i].text = _root.getData("sg_copy", copys[i]["activitycopy_id"])["name"];
				Viewer.RemainNums[i].text = "剩余次数：" + (string)copys[i]["remainnums"];
			}
		}
	}

	public void on_copy_click(EventData e) {
		JSONNode copy = copys[(int)e.Data];
		M_Duplicate duplicate = _root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate;
		if (copy["remainnums"].AsInt <= 0) {
			duplicate.showBuyCountTips(2, "购买活动副本次数", copy, copy["activitycopy_id"]);
			return;
		}
		JSONNode request = new JSONClass();
		request["code"] = "17-4";
		request["activitycopy_id"] = copy["activitycopy_id"];
		duplicate.fight(request);
	}
}
