/*
 * Member screen with two lists drawn into the same grid: members (36-4) and applicants (36-7).
 * Every list reply first calls cleanList, which removes both kinds of rows, so the tabs never mix.
 * Member rows are C_GuildMemberItem controls that call back into showJunwu to open the action
 * popup. 36-6 replies refresh the player's own member info and the list. A 36-40 reply drops the
 * guild entirely and returns to Home.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildMember : ModelBase
{
	public V_GuildMember Viewer;
	public C_GuildMember Controler;
	/// <summary>
	/// Member rows are controls and are removed through their own Destroy.
	/// </summary>
	private List<C_GuildMemberItem> memberList = new List<C_GuildMemberItem>();
	/// <summary>
	/// Applicant rows are plain GameObjects and are destroyed directly.
	/// </summary>
	private List<GameObject> auditList = new List<GameObject>();

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_4");
		EventCenter.instance().asyn_add(this, "Php_36_6");
		EventCenter.instance().asyn_add(this, "Php_36_7");
		EventCenter.instance().asyn_add(this, "Php_36_8");
		EventCenter.instance().asyn_add(this, "Php_36_40");
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		// The tab's event name is the code of its list: 36-4 members, 36-7 applicants.
		Viewer.TabBtns[0].onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, "36-4")));
		Viewer.TabBtns[1].onClick.Add(new EventDelegate(this, "on_tab_click", new EventData(this, "36-7")));
		// The screen opens on the member tab.
		sendCode("36-4", new JSONClass());
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(3);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildMember");
	}

	private void on_tab_click(EventData e)
	{
		// Only the applicant tab is rank-gated; the member list is open to everyone.
		if(e.Name == "36-7" && _root.GuildInfo["teammemberinfo"]["rank"].AsInt < 1)
		{
			SceneConfig.instance().show_systemTips("只有团长和副团长才能审核");
			return;
		}
		sendCode(e.Name, new JSONClass());
	}

	private void sendCode(string code, JSONNode data)
	{
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = code;
		messageBody["data"] = data;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	/// <summary>
	/// Answers an application ("agree" or "reject"); the reply lists the applicants left.
	/// </summary>
	public void OnAuditClick(string action, int userId)
	{
		JSONNode data = new JSONClass();
		// The id is sent as a string.
		data["user_id"] = userId.ToString();
		data["type"] = action;
		// The 36-8 reply carries the remaining applicants, and Php_36_8 redraws them.
		sendCode("36-8", data);
	}

	/// <summary>
	/// Opens the action popup of a member row.
	/// </summary>
	public void showJunwu(JSONNode member)
	{
		// This is the rank of the clicked row, not of the viewing player.
		int rank = member["rank"].AsInt;
		// Only the leader has rank 2, and the popup has no actions for the leader's own row.
		if(rank == 2 && _root.GuildInfo["teammemberinfo"]["rank"].AsInt == 2)
		{
			SceneConfig.instance().show_systemTips("团长不能退出军团，请先转让军团长");
			return;
		}
		// The popup is parented to the screen root rather than to the grid, so it is not one of
		// the list rows.
		Transform tf = UnityEngine.Object.Instantiate(Viewer.JunwuPanel) as Transform;
		tf.parent = Viewer.transform;
		tf.localPosition = Vector3.zero;
		tf.localScale = Vector3.one;
		// GuildJunwu gets the row's user id, rank and nickname plus _root.
		tf.GetComponent<GuildJunwu>().initData(member["user_id"].AsInt, rank, member["userinfo"]["nickname"], _root);
	}

	//成员列表
	private void Php_36_4(EventData e)
	{
		setMembers((e.Data as JSONNode)["content"]["teammemberlist"] as JSONArray);
	}

	//任命、罢免、转让、踢出
	private void Php_36_6(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		// Refreshing the player's own teammemberinfo keeps later rank checks, here and on other
		// screens, in step with the server.
		_root.GuildInfo["teammemberinfo"] = node["content"]["teammemberinfo"];
		setMembers(node["content"]["teammemberlist"] as JSONArray);
	}

	//申请列表
	private void Php_36_7(EventData e)
	{
		setAudits((e.Data as JSONNode)["content"]["teamapplylist"] as JSONArray);
	}

	//审核
	private void Php_36_8(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		setAudits(node["content"]["teamapplylist"] as JSONArray);
	}

	//退出军团
	private void Php_36_40(EventData e)
	{
		// Leaving clears the cached guild and sets team_id to "0" before going Home.
		_root.GuildInfo = null;
		_root.UserInfo["team_id"] = "0";
		SceneConfig.instance().show_systemTips("已退出军团");
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}

	/// <summary>
	/// Clones a row template under the grid at the origin with unit scale; the caller's Reposition
	/// lays the rows out.
	/// </summary>
	private Transform addRow(Transform item)
	{
		Transform tf = UnityEngine.Object.Instantiate(item) as Transform;
		tf.parent = Viewer.Grid.transform;
		tf.localPosition = Vector3.zero;
		tf.localScale = Vector3.one;
		return tf;
	}

	private void setMembers(JSONArray list)
	{
		cleanList();
		for(int i=0, len = list.Count; i<len; i++)
		{
			C_GuildMemberItem ctrl = new C_GuildMemberItem();
			ctrl.Build(addRow(Viewer.MemberItem).gameObject, transform);
			ctrl.Modeler.setInfo(list[i]);
			memberList.Add(ctrl);
		}
		// Shows the row count over the cap, e.g. 12 rows and maxmembers 30 gives "12/30".
		Viewer.MemberNum.text = list.Count + "/" + _root.GuildInfo["teaminfo"]["maxmembers"];
		Viewer.Grid.Reposition();
	}

	private void setAudits(JSONArray list)
	{
		cleanList();
		for(int i=0, len = list.Count; i<len; i++)
		{
			Transform tf = addRow(Viewer.AuditItem);
			tf.GetComponent<GuildAuditItem>().initData(list[i], _root);
			auditList.Add(tf.gameObject);
		}
		Viewer.Grid.Reposition();
	}

	private void cleanList()
	{
		for(int i=0; i<memberList.Count; i++)
		{
			memberList[i].Destroy();
		}
		memberList.Clear();
		for(int i=0; i<auditList.Count; i++)
		{
			UnityEngine.Object.Destroy(auditList[i]);
		}
		auditList.Clear();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_4");
		EventCenter.instance().remove(this, "Php_36_6");
		EventCenter.instance().remove(this, "Php_36_7");
		EventCenter.instance().remove(this, "Php_36_8");
		EventCenter.instance().remove(this, "Php_36_40");
	}
}
