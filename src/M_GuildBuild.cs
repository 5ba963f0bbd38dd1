/*
 * Runs the guild construction screen: it shows currency, personal contribution, guild level and
 * build progress, lists who has donated, and sends a donation when a build button is pressed. init
 * registers two socket responses, wires the buttons, fills the view from cached info and requests
 * the donor list (36-13). A successful donation reply (36-9) replaces the cached team and member
 * info, refreshes the purse, and redraws the stats and the list. Destroy removes the listeners
 * that init added.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildBuild : ModelBase
{
	public V_GuildBuild Viewer;
	public C_GuildBuild Controller;
	private bool builded;

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_13");
		EventCenter.instance().asyn_add(this, "Php_36_9");

		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		for(int i=0, length = Viewer.Btns.Length; i<length; i++)
		{
			Viewer.Btns[i].onClick.Add(new EventDelegate(this, "on_build_click", new EventData(this, i.ToString())));
		}
		initData();
		sendCode();

		M_GuildMain guildMain = _root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain;
		guildMain.refrashGuildStatus(2);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildBuild");
	}

	private void on_build_click(EventData e)
	{
		// The button index is also the donation index sent to the server, and indexes above 2 are
		// refused without a request below VIP 5.
		int tag = int.Parse(e.Name);
		//vip5开放
		if(tag > 2 && _root.UserInfo["vip"].AsInt < 5)
		{
			SceneConfig.instance().show_systemTips("vip5开启该功能");
			return;
		}
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "36-9";
		messageBody["data"] = new SimpleJSON.JSONClass();
		messageBody["data"]["index"] = e.Name;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//团队建设
	private void Php_36_13(EventData _v)
	{
		SimpleJSON.JSONNode node = _v.Data as SimpleJSON.JSONNode;
		int code = node["code"].AsInt;
		if(code == 0)//data
		{
			SimpleJSON.JSONNode content = node["content"];
			SimpleJSON.JSONArray array = content["teambuildlist"].AsArray;
			int len = array.Count;
			// Each donor becomes one line of NGUI colour tags: the name in yellow, the exp in
			// green, the rest in white, and a newline at the end.
			System.Text.StringBuilder tip = new System.Text.StringBuilder(string.Empty);
			for(int i=0; i<len; i++)
			{
				tip.Append("[ffff00]");
				tip.Append(array[i]["userinfo"]["nickname"]);
				tip.Append("[ffffff]");
				tip.Append("提供了");
				tip.Append("[00ff00]");
				tip.Append(array[i]["exp"]);
				tip.Append("[ffffff]");
				tip.Append("[ffffff]建设度.\n");
			}
			Viewer.BuildDynamic.text = tip.ToString();
			// Once the server reports that the player has already built, every build button is
			// greyed.
			builded = content["builded"].AsBool;
			if(builded == true)
			{
				for(int i=0, length = Viewer.Btns.Length; i<length; i++)
				{
					Viewer.BtnColors[i].ChangeGrey();
				}
			}
		}
	}

	//建设成功
	private void Php_36_9(EventData _v)
	{
		SimpleJSON.JSONNode node = _v.Data as SimpleJSON.JSONNode;
		int code = node["code"].AsInt;
		if(code == 0)//data
		{
			SimpleJSON.JSONNode content = node["content"];
			// The reply's teamrinfo is stored as teaminfo, and it must be cached before initData
			// reads it below.
			_root.GuildInfo["teaminfo"] = content["teamrinfo"];
			_root.GuildInfo["teammemberinfo"] = content["teammemberinfo"];
			SimpleJSON.JSONNode purse = content["purse"];
			_root.RefreshPurse(purse);
			initData();
			// Rebuilds the donor list the same way as Php_36_13, but leaves the button state
			// alone.
			SimpleJSON.JSONArray array = content["teambuildlist"].AsArray;
			int len = array.Count;
			System.Text.StringBuilder tip = new System.Text.StringBuilder(string.Empty);
			for(int i=0; i<len; i++)
			{
				tip.Append("[ffff00]");
				tip.Append(array[i]["userinfo"]["nickname"]);
				tip.Append("[ffffff]");
				tip.Append("提供了");
				tip.Append("[00ff00]");
				tip.Append(array[i]["exp"]);
				tip.Append("[ffffff]");
				tip.Append("[ffffff]建设度.\n");
			}
			Viewer.BuildDynamic.text = tip.ToString();
		}
	}
	
	public void initData()
	{
		Viewer.Coin.text = (string)_root.UserInfo["copper"];
		Viewer.Gold.text = (string)_root.UserInfo["gold"];
		Viewer.PersonalContribute.text = (string)_root.GuildInfo["teammemberinfo"]["worth"];
		int teamLevel = _root.GuildInfo["teaminfo"]["level"].AsInt;
		// The next-level need is read from the sg_levelup row for the first level-up id, in column
		// lv plus the next level, so guild level 3 reads lv4. If the row is missing, the label
		// keeps its old text.
		SimpleJSON.JSONNode data = _root.getData("sg_levelup", M_GuildMain.levelUpIds[0]);
		if(null != data)
		{
			Viewer.NextLevelNeed.text = data["lv" + (teamLevel+1)];
		}
		Viewer.GuildLv.text = teamLevel.ToString();
		Viewer.BulidExp.text = _root.GuildInfo["teaminfo"]["exp"];
	}

	public void sendCode()
	{
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "36-13";
		messageBody["data"] = new SimpleJSON.JSONClass();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_13");
		EventCenter.instance().remove(this, "Php_36_9");
	}
}
