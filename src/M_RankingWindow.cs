/*
 * Drives a ranking panel. setView picks either the window layout with a close button or the
 * embedded layout with tab buttons. setRankingType stores the type and sends a request for it.
 * Four server-response handlers fill the header labels and rebuild the row list from a
 * type-specific prefab. init must run first, because it creates controlList and registers the same
 * four events that Destroy removes.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_RankingWindow : ModelBase
{
	public V_RankingWindow Viewer;
	
	public C_RankingWindow Controler;
	
	/// <summary>
	/// Current ranking type; tabs compare against it to skip reloading, and it is passed to each
	/// row's setInfo.
	/// </summary>
	private int type;
	
	/// <summary>
	/// Row controllers currently in the grid; clearList destroys them.
	/// </summary>
	private List<C_RankingItem> controlList;
	
	public delegate void OnCloseClick ();
	/// <summary>
	/// Optional callback, invoked before the control is deleted.
	/// </summary>
	public OnCloseClick OnClose;
	
	public void init ()
	{
		controlList = new List<C_RankingItem>();
		
		EventCenter.instance().asyn_add(this, "Php_17_6");
		EventCenter.instance().asyn_add(this, "Php_33_10");
		EventCenter.instance().asyn_add(this, "Php_36_1");
		EventCenter.instance().asyn_add(this, "Php_39_3");
	}
	
	
	public void Destroy ()
	{
		EventCenter.instance().remove(this, "Php_17_6");
		EventCenter.instance().remove(this, "Php_33_10");
		EventCenter.instance().remove(this, "Php_36_1");
		EventCenter.instance().remove(this, "Php_39_3");
	}
	
	
	public void setView(bool isWindow)
	{
		if (isWindow) {
			Controler.ShowView("V_RankingWindow");
			
			// A new close handler is added on every call with isWindow true.
			Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		} else {
			Controler.ShowView("V_Ranking");
			
			int tsize = Viewer.TabBtns.Length;
			for (int i = 0; i < tsize; i ++) {
				// Each tab carries its zero-based index; on_tab_click turns it into type index+1,
				// so the third tab (i=2) selects type 3, the guild ranking.
				Viewer.TabBtns[i].onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, null, i)));
			}
		}
	}
	
	
	public void on_close_click (EventData e)
	{
		if (OnClose != null) {
			OnClose();
		}
		
		_root.MVCManagerInc.del_control("C_RankingWindow");
	}
	
	
	public void on_tab_click (EventData e)
	{
		int id = (int)e.Data + 1;
		
		if (id != type) {
			setRankingType(id);
		}
	}
	
	
	public void setRankingType (int mType)
	{
		type = mType;
		
		// Types 4, 5 and 6 send codes that match event names registered in init. Types 1, 2, 7 and
		// 8 send an empty code, and any other value only updates type.
		switch (type) {
			case 1:
				getData(string.Empty);
				break;
				
			case 2:
				getData(string.Empty);
				break;
				
			case 3:
				getGuildList(); //军团排行
				break;
				
			case 4:
				getData("17-6"); //副本排行
				break;
				
			case 5:
				getData("39-3"); //竞技场排行
				break;
				
			case 6:
				getData("33-10"); //爬塔排行
				break;
				
			case 7:
				getData(string.Empty);
				break;
			
			case 8:
				getData(string.Empty);
				break;
			
			default:
				break;
		}
	}
	
	
	private void getGuildList ()
	{
		JSONNode jsonData = new JSONClass();
		jsonData["code"] = "36-1";
		jsonData["data"] = new JSONClass();
		jsonData["data"]["keyword"] = string.Empty;
		// Requests the first page of 50 teams with an empty keyword.
		jsonData["data"]["page"].AsInt = 1;
		jsonData["data"]["pagesize"].AsInt = 50;
		
		_root.NetProxyInc.send_to_socket_php(jsonData, true);
	}
	
	
	private void getData (string code)
	{
		JSONNode jsonData = new JSONClass();
		jsonData["code"] = code;
		// Requests here carry an empty data field; only the code differs.
		jsonData["data"] = string.Empty;
		
		_root.NetProxyInc.send_to_socket_php(jsonData, true);
	}
	
	
	public void Php_36_1 (EventData e)
	{
		JSONNode jsonData = (e.Data as JSONNode)["content"];
		
		JSONArray list = jsonData["teamlist"] as JSONArray;
		
		Viewer.Rankinglabel.text = "您的军团排名：";
		Viewer.OwnLabel.text = "总战斗力：";
		
		int tid = _root.UserInfo["team_id"].AsInt;
		
		// Own rank and strength come from the first entry whose status is "member". If no entry
		// matches, these labels keep their previous text.
		if (tid > 0) {
			int tsize = list.Count;
			
			for (int i = 0; i < tsize; i ++) {
				string status = (string)list[i]["status"];
				
				if (status == "member") {
					Viewer.Ranking.text = (string)list[i]["ranking"];
					Viewer.OwnTip.text = (string)list[i]["strength"];
				
					break;
				}
			}
		} else {
			Viewer.OwnTip.text = "无";
			Viewer.Ranking.text = "未加入军团";
		}
		
		setList(list, Viewer.GuildRankItem);
	}
	
	
	public void Php_17_6 (EventData e)
	{
		JSONNode jsonData = (e.Data as JSONNode)["content"];
		
		Viewer.Ranking.text = (string)jsonData["ranking"];
		Viewer.OwnLabel.text = "副本进度:";
		Viewer.OwnTip.text = (string)jsonData["stars"];
		
		setList(jsonData["ranklist"] as JSONArray, Viewer.CopyRankItem);
	}
	
	
	public void Php_33_10 (EventData e)
	{
		JSONNode jsonData = (e.Data as JSONNode)["content"];
		
		// Own progress is read from the first element of "mys" and shown with a floor suffix, for
		// example "12层".
		Viewer.Ranking.text = (string)jsonData["mys"][0]["rank"];
		Viewer.OwnLabel.text = "爬塔进度:";
		Viewer.OwnTip.text = (string)jsonData["mys"][0]["max_tower_id"] + "层";
		
		setList(jsonData["ranklist"] as JSONArray, Viewer.TowerRankItem);
	}
	
	public void Php_39_3 (EventData e)
	{
		JSONNode jsonData = (e.Data as JSONNode)["content"];
		
		// The contest response supplies own rank and score under "my" and the list under "top".
		Viewer.Ranking.text = (string)jsonData["my"]["rank"];
		Viewer.OwnLabel.text = "    积分:";
		Viewer.OwnTip.text = (string)jsonData["my"]["score"];
		
		setList(jsonData["top"] as JSONArray, Viewer.ContestRankItem);

	}
	
	private void clearList ()
	{
		int rsize = controlList.Count;
		
		for (int i = 0; i < rsize; i ++) {
			C_RankingItem rItem = controlList[i];
			rItem.Destroy();
		}
		
		// Detaching the remaining children keeps them out of the next Reposition.
		Viewer.Grid.transform.DetachChildren();
		
		controlList.Clear();
	}
	
	
	private void setList (JSONArray datalist, UnityEngine.Transform item)
	{
		// Rows are cleared first so successive responses never pile up; an empty array just leaves
		// the grid empty.
		clearList();
		int dataSize = datalist.Count;
		UnityEngine.Transform tran = Viewer.Grid.transform;
		for (int i = 0; i < dataSize; i ++) {
			UnityEngine.Transform prefab = Instantiate(item) as UnityEngine.Transform;
			prefab.parent = tran;
			prefab.localPosition = UnityEngine.Vector3.zero;
			prefab.localScale = UnityEngine.Vector3.one;
			
			C_RankingItem mailItem = new C_RankingItem();
			mailItem.Build(prefab.gameObject, this.transform);
			// Each row receives its data entry, the current type and its zero-based position.
			mailItem.Modeler.setInfo(datalist[i],type,i);
			
			controlList.Add(mailItem);
		}
		
		Viewer.Grid.Reposition();	
		// After layout, the scroll view is reset to its start.
		Viewer.ScrollView.ResetPosition();
	}
}
