/*
 * Runs the guild list screen, where players browse, search and apply to guilds or create one.
 * setTag picks the mode and requests the first page, and each 36-1 reply appends rows and advances
 * nowPage. The More button requests the next page, with or without the saved search keyword. Row
 * controllers are kept in controlList so that a join or cancel reply (36-5) refreshes the row
 * recorded in clickIndex. Destroy removes the three listeners added in init.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildCreate : ModelBase
{
	public V_GuildCreate Viewer;
	public C_GuildCreate Controler;
	int markTag;//tag位标记1/0
	/// <summary>
	/// Next page to request: it starts at 1, a new search resets it, and every list reply
	/// increments it.
	/// </summary>
	int nowPage;
	List<C_GuildCreateItem> controlList;
	/// <summary>
	/// Row index of the last join or cancel request, read when its reply arrives, so only the
	/// latest request is tracked.
	/// </summary>
	private int clickIndex;
	private bool isSearch;//是否进行搜索
	private string searchName;//搜索关键字
	/// <summary>
	/// Set by More; a new search clears it so that setList empties the old rows instead of
	/// appending to them.
	/// </summary>
	private bool isMore;
	private bool isRanking;//是否是点击排行榜
	
	public void init()
	{
		nowPage = 1;
		isSearch = false;
		isRanking = false;
		isMore = false;
		controlList = new List<C_GuildCreateItem>();
		Viewer.BackBtn.onClick.Add(new EventDelegate(this, "on_back_click", new EventData(this, null)));
		Viewer.MoreBtn.onClick.Add(new EventDelegate(this, "on_MoreBtn_click", new EventData(this, null)));
		Viewer.SearchBtn.onClick.Add(new EventDelegate(this, "on_SearchBtn_click", new EventData(this, null)));
		Viewer.RankingBtn.onClick.Add(new EventDelegate(this, "on_RankingBtn_click", new EventData(this, null)));
		// The open and close buttons share one handler and pass true or false as the panel state.
		Viewer.CreateBtn.onClick.Add(new EventDelegate(this, "on_showhide_click", new EventData(this, null, true)));
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_showhide_click", new EventData(this, null, false)));
		// Both create buttons share a handler and pass the payment type, gold or copper.
		Viewer.GoldCreateBtn.onClick.Add(new EventDelegate(this, "on_CreateBtn_click", new EventData(this, null, "gold")));
		Viewer.CoinCreateBtn.onClick.Add(new EventDelegate(this, "on_CreateBtn_click", new EventData(this, null, "copper")));

		EventCenter.instance().asyn_add(this, "Php_36_1");
		EventCenter.instance().asyn_add(this, "Php_36_3");
		EventCenter.instance().asyn_add(this, "Php_36_5");
	}

	private void on_back_click(EventData e)
	{
		if(markTag == 0)
		{
			_root.MVCManagerInc.add_control("C_GuildMain", null);
			_root.MVCManagerInc.del_control("C_GuildCreate");
		}
		else
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
		}
	}

	public void setTag(int tag)
	{
		markTag = tag;
		if(markTag == 0)
		{
			Viewer.CreateBtn.gameObject.SetActive(false);
			M_GuildMain mod = _root.MVCManagerInc.get_model("C_GuildMain") as  M_GuildMain;
			mod.refrashGuildStatus(5);
		}
		else
		{
			Viewer.CreateBtn.gameObject.SetActive(true);
		}
		// The first page is requested without a keyword.
		getGuildList();
	}

	public void on_MoreBtn_click(EventData e)
	{
		isMore = true;
		if(isSearch)
		{
			getGuildList(searchName);		
		}
		else
		{
			getGuildList();	
		}
	}

	public void on_RankingBtn_click(EventData e)
	{
		// Makes Php_36_1 drop the next list reply it receives and then clear the flag.
		isRanking = true;
		C_RankingWindow wcontroller = new C_RankingWindow();
		_root.MVCManagerInc.add_control("C_RankingWindow", wcontroller);
		wcontroller.Modeler.setView(true);
		wcontroller.Modeler.setRankingType(3);
	}

	public void on_showhide_click(EventData e)
	{
		//显示或隐藏创建工会窗口
		bool state = (bool)e.Data;
		Viewer.CreateObj.SetActive(state);
	}

	public void on_CreateBtn_click(EventData e)
	{
		string type = (string)e.Data;
		//创建工会
		string name = Viewer.GuildInputName.value.Trim();
		// Input is trimmed first, so a name made only of spaces is rejected without a request.
		if(name == string.Empty)
		{
			SceneConfig.instance().show_systemTips("联盟名不能为空");
		}
		else
		{
			SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
			messageBody["code"] = "36-3";
			messageBody["data"] = new SimpleJSON.JSONClass();
			messageBody["data"]["name"] = name;
			messageBody["data"]["type"] = type;
			_root.NetProxyInc.send_to_socket_php(messageBody, true);
		}
	}

	public void Php_36_3(EventData e)
	{
		SimpleJSON.JSONNode node = e.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONNode content = node["content"];
		SimpleJSON.JSONNode purse = content["purse"];
		_root.RefreshPurse(purse);
		_root.UserInfo["team_id"] = content["teaminfo"]["id"];
		SceneConfig.instance().show_systemTips("创建成功");
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Guild"]);
	}

	public void on_SearchBtn_click(EventData e)
	{
		string name = Viewer.SearchInput.value.Trim();
		if(name == string.Empty)
		{
			SceneConfig.instance().show_systemTips("请输入要搜索联盟的名称！");
		}
		else
		{
			// A new search restarts at page 1 and clears isMore, so setList empties the old rows.
			nowPage = 1;
			isSearch = true;
			isMore = false;
			searchName = name;
			getGuildList(name);
		}
	}

	private void getGuildList(string keyword = "")
	{
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "36-1";
		messageBody["data"] = new SimpleJSON.JSONClass();
		messageBody["data"]["keyword"] = keyword;
		messageBody["data"]["page"].AsInt = nowPage;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	public void Php_36_1(EventData e)
	{
		//初始化主界面
		if(isRanking)
		{
			isRanking = !isRanking;
			return;
		}
		SimpleJSON.JSONArray _datas = (e.Data as SimpleJSON.JSONNode)["content"]["teamlist"] as SimpleJSON.JSONArray;
		setList(_datas);
		// nowPage advances even when a reply has no rows.
		nowPage ++;
	}
	
	public void join_leave_guild(int team_id, string operation, int mIndex)
	{
		clickIndex = mIndex;
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "36-5";
		messageBody["data"] = new SimpleJSON.JSONClass();
		messageBody["data"]["type"] = operation;
		messageBody["data"]["team_id"].AsInt = team_id;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//加入军团
	public void Php_36_5(EventData e)
	{
		// The row must still be in controlList, which cleanList empties on a new search.
		C_GuildCreateItem ctl = controlList[clickIndex];
		ctl.Modeler.refreshBtn();
	}

	private void cleanList()
	{
		//再次请求时删除内部存在的滚动框
		C_GuildCreateItem ctl;
		int Page = controlList.Count;
		for(int i=0; i<Page; i++)
		{
			ctl = controlList[i];
			ctl.Destroy();
		}
		//删除滚动子项及缓存
		controlList.Clear();
		// The More button is moved back under the scroll view before the wrap's children are
		// detached, so it survives the clearing, and setList puts it back under the wrap.
		Viewer.MoreBtn.transform.parent = Viewer.ScrollView.transform;
		Viewer.Wrap.transform.DetachChildren();
	}

	private void setList(SimpleJSON.JSONArray datas)
	{
		//搜索请求时清空列表
		if(isSearch && !isMore)
		{
			// Plain list pages and More presses keep the existing rows and append to them.
			cleanList();
		}
		//创建滚动子项
		int len = datas.Count;
		// An empty page only shows the no-more tip, and any rows cleared above stay cleared.
		if(len == 0)
		{
			SceneConfig.instance().show_systemTips("没有更多的联盟了！");
			return;
		}
		Transform tf;
		Transform wtf = Viewer.Wrap.transform;
		C_GuildCreateItem ctrl;
		for(int i=0;i<len;i++)
		{
			tf = UnityEngine.Object.Instantiate(Viewer.GuildCreateItem) as Transform;
			// Names and indexes follow controlList.Count, so with 10 rows already the next row is
			// named 11 and gets index 10. The y position of -Count gives each row a distinct order
			// for the wrap's sort.
			tf.name = (controlList.Count+1).ToString();
			tf.parent = wtf;
			tf.localPosition = new Vector3(0, -controlList.Count, 0);
			tf.localScale = Vector3.one;	
			ctrl = new C_GuildCreateItem();
			ctrl.Build(tf.gameObject, transform);
			ctrl.Modeler.setInfo(datas[i], controlList.Count, markTag);
			controlList.Add(ctrl);
		}
		//load按钮放到最后并通知wrapcontent布局
		Viewer.MoreBtn.transform.parent = Viewer.Wrap.transform;
		Viewer.MoreBtn.transform.localPosition = new Vector3(0, -controlList.Count, 0);
		Viewer.Wrap.minIndex = 1;
		// Wrap indices run 1 to controlList.Count + 1, covering all rows plus the More button.
		Viewer.Wrap.maxIndex = controlList.Count + 1;
		Viewer.Wrap.SortBasedOnScrollMovement();
		if(nowPage > 1)
		{
			// nowPage is advanced only after setList, so the first reply resets the view. A later
			// page with 10 rows and itemSize 100 springs the view to y = -1200.
			Vector3 to = new Vector3(0f, -(len+2)*Viewer.Wrap.itemSize, 0f);
			SpringPanel.Begin(Viewer.ScrollView.gameObject, to, 13f);
		}
		else
		{
			Viewer.ScrollView.ResetPosition();
		}
	}
	
	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_1");
		EventCenter.instance().remove(this, "Php_36_3");
		EventCenter.instance().remove(this, "Php_36_5");
	}
}
