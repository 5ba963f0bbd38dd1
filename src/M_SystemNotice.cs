/*
 * Scrolls system notices across one label, one at a time. Socket_10_3 queues one-shot notices in
 * NoticeArr and parks repeating ones in ServerList; checkAddQueue, run each second after init,
 * moves due repeats in and adds a random local tip when idle. isCanFly lets only one tween run.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class M_SystemNotice : ModelBase {
	public V_SystemNotice Viewer;					   // 视图
	public C_SystemNotice Controler;				   // 控制器

	private List<JSONNode> NoticeArr;      			   // 公告序列
	private List<string> fixedTips;      			   // 定点提示序列
	private int fixedcount;
	private List<JSONNode> ServerList;				   // 后端推送的消息序列 
	private bool isCanFly = true;      				   // 公告是否飞完
	
	public void init(){
		fixedcount = 0;
		NoticeArr = new List<JSONNode>();
		fixedTips = new List<string> ();
		ServerList = new List<JSONNode> ();
		loadData ();
		EventCenter.instance().asyn_add(this, "Socket_10_3");
		if (!IsInvoking("checkAddQueue")) {
			InvokeRepeating("checkAddQueue",0,1);
		}
	}
	public void Socket_10_3(EventData e){
		JSONArray cache = (e.Data as JSONNode) ["content"] as JSONArray;
		int len = cache.Count;
		for (int i=0; i<len;i++){
			if (cache[i]["count"].AsInt <= 1){
				systemNoticeAdd(cache[i]);
			}else{
				cache[i]["timecount"].AsInt = 0;
				ServerList.Add(cache[i]);
			}
		}
	}
	/// <summary>
	/// Higher queue values go first and equal values keep arrival order; e.g. queue 5 into [7,3]
	/// gives [7,5,3], and an unchanged count means append.
	/// </summary>
	private void systemNoticeAdd(JSONNode node){
		int judge = NoticeArr.Count;
		
		for (int i=0; i<judge; i++) {
			if (node["queue"].AsInt > NoticeArr[i]["queue"].AsInt){
				NoticeArr.Insert(i, node);
				break;
			}
		}
		if (judge == NoticeArr.Count) {
			NoticeArr.Add(node);
		}
		showNotice ();
	}
	private void showNotice(){
		if (isCanFly && NoticeArr.Count > 0){
			isCanFly = false;
			Viewer.FlyNoticeText.transform.localPosition = new Vector3(320, -18, 0);
			Viewer.FlyNoticeText.text = NoticeArr[0]["msg"].Value;
			NoticeArr.RemoveAt(0);
			// The label starts at x=320 and ends with its right edge at -320; a 180-wide text goes
			// to -500, 820 units at 91 per second, about 9 s.
			int x = - 320 - Viewer.FlyNoticeText.width;
			float time = Mathf.Abs(x - 320)/91f;
			HOTween.To(Viewer.FlyNoticeText.transform,time,new TweenParms()
			                      		 .Prop("localPosition",new Vector3(x,-18,0))
			                      		 .Ease(EaseType.Linear)
			                      		 .OnComplete(flyFinished));
		}
	}
	public void flyFinished(){
		isCanFly = true;
		showNotice ();
	}
	private void checkAddQueue(){
		// Walks backwards so RemoveAt skips nothing; interval 3 with count 2 is queued on ticks 3
		// and 6, then dropped.
		for (int i=ServerList.Count-1; i>=0; i--) {
			ServerList[i]["timecount"].AsInt ++;
			if (ServerList[i]["timecount"].AsInt >= ServerList[i]["interval"].AsInt){
				systemNoticeAdd(ServerList[i]);
				if (ServerList[i]["count"].AsInt <= 1){
					ServerList.RemoveAt(i);
				}else{
					ServerList[i]["timecount"].AsInt = 0;
					ServerList[i]["count"].AsInt -- ;
				}
			}
		}
		fixedcount ++;
		// Fires once 30 ticks have passed and the queue is empty.
		if (fixedcount >= 30 && NoticeArr.Count < 1){
			fixedcount = 0;
			JSONNode _json = new JSONClass ();
			int index = UnityEngine.Random.Range(0,fixedTips.Count);
			_json["msg"] = fixedTips[index];
			_json["queue"] = "0";
			systemNoticeAdd(_json);
		}
	}
	private void loadData(){
		string sql = "SELECT tips FROM sg_gametips";
		SQLiteQuery qr = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		
		while (qr.Step()) {
			fixedTips.Add(qr.GetString("tips"));
		}
	}
}
