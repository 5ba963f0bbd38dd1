using UnityEngine;
using SimpleJSON;

/// <summary>
/// Campaign tab: the points reached, one chapter (sg_copy) at a time; a point starts its 17-2 fight
/// (its stars go along: the battle lets a cleared point be skipped).
/// </summary>
public class M_NormalCopy : ModelBase {
	public V_NormalCopy Viewer;
	public C_NormalCopy Controler;

	private JSONArray points;
	private JSONArray copyPoints;
	private int copyId;
	private int maxCopyId;

	public void init() {
		Viewer.PrevBtn.onClick.Add(new EventDelegate(this, "on_page_click", new EventData(this, null, -1)));
		Viewer.NextBtn.onClick.Add(new EventDelegate(this, "on_page_click", new EventData(this, null, 1)));
		for (int i = 0; i < Viewer.PointBtns.Length; i++)
			Viewer.PointBtns[i].onClick.Add(new EventDelegate(this, "on_point_click", new EventData(this, null, i)));
	}

	/// <summary>
	/// normallist holds every point reached in order, the last one being the newest; its chapter is
	/// shown first.
	/// </summary>
	public void setInfo(JSONNode content) {
		points = content["normallist"] as JSONArray;
		maxCopyId = points[points.Count - 1]["copy_id"].AsInt;
		if (copyId == 0 || copyId > maxCopyId)
			copyId = maxCopyId;
		showCopy();
	}

	public void on_page_click(EventData e) {
		int id = copyId + (int)e.Data;
		if (id >= 1 && id <= maxCopyId) {
			copyId = id;
			showCopy();
		}
	}

	private void showCopy() {
		copyPoints = new JSONArray();
		int stars = 0;
		for (int i = 0; i < points.Count; i++) {
			if (points[i]["copy_id"].AsInt == copyId) {
				copyPoints.Add(points[i]);
				stars += points[i]["stars"].AsInt;
			}
		}
		(_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).showPoints(copyPoints, Viewer.PointBtns, Viewer.PointNames, Viewer.PointStars);
		Viewer.CopyName.text = _root.getData("sg_copy", copyId.ToString())["name"];
		Viewer.CopyStars.text = stars + "/" + copyPoints.Count * 3;
		Viewer.PrevBtn.gameObject.SetActive(copyId > 1);
		Viewer.NextBtn.gameObject.SetActive(copyId < maxCopyId);
	}

	public void on_point_click(EventData e) {
		JSONNode point = copyPoints[(int)e.Data];
		JSONNode request = new JSONClass();
		request["code"] = "17-2";
		request["copy_id"] = point["copy_id"];
		request["point_id"] = point["point_id"];
		request["difficulty"] = "1";
		request["stars"] = point["stars"];
		(_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).fight(request);
	}
}
