/*
 * The Guan Gong worship screen. Each button's index is its event name, and indices 3 and up need
 * vip 5. Init shows currency and contribution, requests 36-14 and hides the hall with status 6. A
 * 36-15 reply stores the new member info and purse, refreshes the labels, then redraws the worship
 * log. The worshiped flag from either reply blocks further requests locally.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildVisitsGuangong : ModelBase
{
	public V_GuildVisitsGuangong Viewer;
	public C_GuildVisitsGuangong Controler;
	private bool worshiped;

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_14");
		EventCenter.instance().asyn_add(this, "Php_36_15");
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		for(int i=0, length = Viewer.Btns.Length; i<length; i++)
		{
			// The index is passed as a string, e.g. "0", and is parsed back in on_worship_click.
			Viewer.Btns[i].onClick.Add(new EventDelegate(this, "on_worship_click", new EventData(this, i.ToString())));
		}
		initData();
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-14";
		messageBody["data"] = new JSONClass();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(6);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildVisitsGuangong");
	}

	private void on_worship_click(EventData e)
	{
		//vip5开放
		if(int.Parse(e.Name) > 2 && _root.UserInfo["vip"].AsInt < 5)
		{
			// Reached for index 3 or above when vip is below 5, e.g. "3" with vip 4.
			SceneConfig.instance().show_systemTips("vip5开启该功能");
			return;
		}
		// worshiped is only set by a server reply, so until 36-14 answers a click still goes
		// through.
		if(worshiped)
		{
			SceneConfig.instance().show_systemTips("今天已经拜过关公了");
			return;
		}
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-15";
		messageBody["data"] = new JSONClass();
		messageBody["data"]["index"] = e.Name;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//拜关公信息
	private void Php_36_14(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		setDynamic(node["content"]);
	}

	//拜关公成功
	private void Php_36_15(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		JSONNode content = node["content"];
		_root.GuildInfo["teammemberinfo"] = content["teammemberinfo"];
		// initData runs after the member info update and RefreshPurse so its labels read the
		// refreshed values.
		_root.RefreshPurse(content["purse"]);
		initData();
		setDynamic(content);
	}

	/// <summary>
	/// Lists today's offerings; once the player has worshipped, every button is greyed.
	/// </summary>
	private void setDynamic(JSONNode content)
	{
		JSONArray array = content["teamworshiplist"].AsArray;
		System.Text.StringBuilder tip = new System.Text.StringBuilder(string.Empty);
		for(int i=0, len = array.Count; i<len; i++)
		{
			// NGUI colour tags: the name is yellow, the text white and the contribution gain
			// green, one line per entry.
			tip.Append("[ffff00]");
			tip.Append(array[i]["userinfo"]["nickname"]);
			tip.Append("[ffffff]拜了关公，贡献[00ff00]+");
			tip.Append(array[i]["worth"]);
			tip.Append("[ffffff].\n");
		}
		Viewer.WorshipDynamic.text = tip.ToString();
		// The flag is taken from every reply passed in, from both 36-14 and 36-15.
		worshiped = content["worshiped"].AsBool;
		if(worshiped)
		{
			// Buttons are only greyed here; no path on this screen restores their colour.
			for(int i=0, length = Viewer.BtnColors.Length; i<length; i++)
			{
				Viewer.BtnColors[i].ChangeGrey();
			}
		}
	}

	private void initData()
	{
		Viewer.Coin.text = (string)_root.UserInfo["copper"];
		Viewer.Gold.text = (string)_root.UserInfo["gold"];
		Viewer.PersonalContribute.text = (string)_root.GuildInfo["teammemberinfo"]["worth"];
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_14");
		EventCenter.instance().remove(this, "Php_36_15");
	}
}
