/*
 * Shows the server's announcement list as LabelItem rows stacked in a scroll view. init must run
 * before SetInfo, since it creates the row list and wires the enter button, which removes the
 * C_Announce control.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_Announce : ModelBase {
	public V_Announce Viewer;							// 视图
	public C_Announce Controler;						// 控制器

	private List<LabelItem> controlList;                	// 公告列表
	
	public void init () {
		controlList = new List<LabelItem>();
		Viewer.EntergameBtn.onClick.Add(new EventDelegate(this,"on_Entergame",new EventData(this, null)));
	}
	
	public void on_Entergame(EventData e){
		_root.MVCManagerInc.del_control("C_Announce");
	}

	public void SetInfo(JSONNode ServerReturnData){
		int pos = 105;
		// Old rows are destroyed first so a repeated call doesn't pile rows on top of each other.
		clearControlList ();

		JSONNode _data = ServerReturnData["content"];
		JSONNode _array = _data["noticelist"] as JSONArray;
		int Length = _array.Count;
		for(int i = 0; i < Length; ++ i){
			JSONNode _json = _array[i];
			Transform item = Instantiate(Viewer.Item) as Transform;
			item.parent = Viewer.ScrollView.transform;
			item.localPosition = new Vector3(0, pos, 0);
			item.localScale = Vector3.one;
			LabelItem NoticeItem = item.GetComponent("LabelItem")as LabelItem;
			// The first row sits at y=105, and each row's returned height is subtracted, so rows
			// of 128 and 100 land at 105 and -23.
			pos -= NoticeItem.SetInfo(_json,i);
			controlList.Add(NoticeItem);
		}
		Viewer.scro.ResetPosition();
	}

	private void clearControlList() {
		LabelItem Node;
		int controlLen = controlList.Count;
		for(int i = 0; i < controlLen; ++ i) {
			Node = controlList[i];
			Node.Destroy();
		}
		controlList.Clear();
	}

}
