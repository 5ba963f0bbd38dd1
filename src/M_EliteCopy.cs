using UnityEngine;
using SimpleJSON;

/// <summary>
/// Elite tab: the elite points share the daily attempts of eliteinfo; a point opens its popup, or
/// the buy tip once no attempt is left.
/// </summary>
public class M_EliteCopy : ModelBase {
	public V_EliteCopy Viewer;
	public C_EliteCopy Controler;

	private JSONArray points;
	private JSONNode eliteInfo;

	public void init() {
		for (int i = 0; i < Viewer.PointBtns.Length; i++)
			Viewer.PointBtns[i].onClick.Add(new EventDelegate(this, "on_point_click", new EventData(this, null, i)));
	}

	public void setInfo(JSONNode content) {
		points = content["elitelist"] as JSONArray;
		eliteInfo = content["eliteinfo"];
		Viewer.RemainNums.text = "今日剩余次数：" + (string)eliteInfo["remainnums"];
		(_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).showPoints(points, Viewer.PointBtns, Viewer.PointNames, Viewer.PointStars);
	}

	public void on_point_click(EventData e) {
		if (eliteInfo["remainnums"].AsInt <= 0) {
			(_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).showBuyCountTips(1, "购买精英副本次数", eliteInfo, string.Empty);
			return;
		}
		C_ElitePoint point = new C_ElitePoint();
		_root.MVCManagerInc.add_control("C_ElitePoint", point);
		point.Modeler.setInfo(points[(int)e.Data], eliteInfo["remainnums"]);
	}
}
