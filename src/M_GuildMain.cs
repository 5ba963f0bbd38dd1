/*
 * Shows the guild hall and acts as the hub for every other guild screen. On init it registers for
 * the 36-2 reply, wires the menu and feature buttons, and requests the guild info. The reply
 * replaces _root.GuildInfo, which the sub-screens read and partly overwrite, and fills the hall's
 * labels. Each feature button adds a sub-screen control. That sub-screen calls refrashGuildStatus
 * to hide the hall, and on close re-adds the hall with add_control(null). Show then asks for 36-2
 * again.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildMain : ModelBase
{
	public V_GuildMain Viewer;
	public C_GuildMain Controler;
	/// <summary>
	/// sg_levelup rows of the guild: [0] the exp each guild level needs (column "lv" + level).
	/// </summary>
	public static string[] levelUpIds = {"36001"};
	/// <summary>
	/// Names of teammemberinfo.rank 0 to 2.
	/// </summary>
	public static string[] rankNames = {"团员", "副团长", "团长"};

	public void init()
	{
		// The handler is registered by method name, and Destroy removes the same name, so the two
		// strings must stay identical.
		EventCenter.instance().asyn_add(this, "Php_36_2");
		GuildBtnMenu menu = Viewer.BtnMenu;
		menu.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		menu.ManagerBtn.onClick.Add(new EventDelegate(this, "on_ManagerBtn_click", new EventData(this, null)));
		menu.MembersBtn.onClick.Add(new EventDelegate(this, "on_MembersBtn_click", new EventData(this, null)));
		menu.ChatBtn.onClick.Add(new EventDelegate(this, "on_ChatBtn_click", new EventData(this, null)));
		menu.DynamicBtn.onClick.Add(new EventDelegate(this, "on_DynamicBtn_click", new EventData(this, null)));
		Viewer.BuildBtn.onClick.Add(new EventDelegate(this, "on_BuildBtn_click", new EventData(this, null)));
		Viewer.ShopBtn.onClick.Add(new EventDelegate(this, "on_ShopBtn_click", new EventData(this, null)));
		Viewer.GuangongBtn.onClick.Add(new EventDelegate(this, "on_GuangongBtn_click", new EventData(this, null)));
		Viewer.MessageBtn.onClick.Add(new EventDelegate(this, "on_MessageBtn_click", new EventData(this, null)));
		Viewer.GuildListBtn.onClick.Add(new EventDelegate(this, "on_GuildListBtn_click", new EventData(this, null)));
		// The labels stay empty until the 36-2 reply reaches Php_36_2.
		sendCode();
	}

	/// <summary>
	/// A sub-screen (2 build, 3 members, 4 shop, 5 guild list, 6 Guan Gong, 7 messages, 8 manager,
	/// 9 news) is in front: the hall hides until the sub-screen re-shows it with add_control(null).
	/// </summary>
	public void refrashGuildStatus(int status)
	{
		// Every status value has the same effect here: the hall's control hides.
		Controler.hide();
	}

	public void Show()
	{
		// The sub-screens may have changed level, exp, rank or contribution.
		sendCode();
	}

	public void Hide()
	{
	}

	private void sendCode()
	{
		// Every request to the server has this shape: {"code": "<group>-<action>", "data": {...}}.
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-2";
		messageBody["data"] = new JSONClass();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//军团信息
	private void Php_36_2(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		// The whole GuildInfo object is replaced, so any field another screen wrote into it
		// earlier is overwritten by the server's copy.
		_root.GuildInfo = node["content"];
		JSONNode team = _root.GuildInfo["teaminfo"];
		JSONNode member = _root.GuildInfo["teammemberinfo"];
		int teamLevel = team["level"].AsInt;
		JSONNode data = _root.getData("sg_levelup", levelUpIds[0]);
		Viewer.GuildName.text = team["name"];
		Viewer.GuildLv.text = teamLevel.ToString();
		// Shows the current exp over what the next level needs, e.g. level 3 reads column "lv4"
		// ("120/500"); without an sg_levelup row the label ends at the slash ("120/").
		Viewer.GuildExp.text = team["exp"] + "/" + (data == null ? string.Empty : (string)data["lv" + (teamLevel+1)]);
		Viewer.Members.text = team["members"] + "/" + team["maxmembers"];
		Viewer.Notice.text = team["intro"];
		// The rank is used directly as an array index, so it has to be 0, 1 or 2.
		Viewer.Post.text = rankNames[member["rank"].AsInt];
		Viewer.Contribute.text = member["worth"];
	}

	private void on_close_click()
	{
		// Closing the hall goes back to the screen configured under "Home", not to the previous
		// screen.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}

	private void on_ManagerBtn_click()
	{
		// Rank 1 (vice leader) and rank 2 (leader) may enter; rank 0 members only get a tip.
		if(_root.GuildInfo["teammemberinfo"]["rank"].AsInt < 1)
		{
			SceneConfig.instance().show_systemTips("只有团长和副团长才能管理军团");
			return;
		}
		_root.MVCManagerInc.add_control("C_GuildManager", new C_GuildManager());
	}

	private void on_MembersBtn_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMember", new C_GuildMember());
	}

	private void on_ChatBtn_click()
	{
		C_Chat ctrl = new C_Chat();
		_root.MVCManagerInc.add_control("C_Chat", ctrl);
		// Tab 2 is the team channel.
		ctrl.Modeler.setTabTemp(2);
	}

	private void on_DynamicBtn_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMove", new C_GuildMove());
	}

	private void on_BuildBtn_click()
	{
		_root.MVCManagerInc.add_control("C_GuildBuild", new C_GuildBuild());
	}

	private void on_ShopBtn_click()
	{
		_root.MVCManagerInc.add_control("C_GuildShop", new C_GuildShop());
	}

	private void on_GuangongBtn_click()
	{
		_root.MVCManagerInc.add_control("C_GuildVisitsGuangong", new C_GuildVisitsGuangong());
	}

	private void on_MessageBtn_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMessage", new C_GuildMessage());
	}

	private void on_GuildListBtn_click()
	{
		C_GuildCreate ctrl = new C_GuildCreate();
		_root.MVCManagerInc.add_control("C_GuildCreate", ctrl);
		// Tag 0: browsing only, as a member.
		ctrl.Modeler.setTag(0);
	}

	public void Destroy()
	{
		// Matches the asyn_add in init.
		EventCenter.instance().remove(this, "Php_36_2");
	}
}
