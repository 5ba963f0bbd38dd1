using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

/// <summary>
/// Mail window: the mails come in pages of 10 from 21-1 and each tab shows one mail type. A claim
/// (21-7) or a friend-request answer (14-6) sent by a row reloads the list from page 1.
/// </summary>
public class M_Mail : ModelBase
{
	public V_Mail Viewer;
	public C_Mail Controler;

	private string[] tabTypes = new string[] {"reward","fight","friend","system"};
	private int currentTab;
	private int page = 1;
	private int mailNums;
	private JSONArray mailList = new JSONArray();
	private List<C_MailItem> controlList;

	public void init()
	{
		controlList = new List<C_MailItem>();
		for(int i=0;i<tabTypes.Length;i++)
		{
			Viewer.TabBtns[i].onClick.Add(new EventDelegate(this, "on_TabBtn_click", new EventData(this, null, i)));
		}
		Viewer.more.onClick.Add(new EventDelegate(this, "on_more_click", new EventData(this, null)));
		Viewer.ReciveBtn.onClick.Add(new EventDelegate(this, "on_ReciveBtn_click", new EventData(this, null)));
		Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		Viewer.RewardWindow.SetActive(false);
		Viewer.moreGameObject.SetActive(false);

		EventCenter.instance().asyn_add(this, "Php_21_1");
		EventCenter.instance().asyn_add(this, "Php_21_7");
		EventCenter.instance().asyn_add(this, "Php_14_6");
		EventCenter.instance().add(this, "ShowRewardWin");
		getMailList();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_21_1");
		EventCenter.instance().remove(this, "Php_21_7");
		EventCenter.instance().remove(this, "Php_14_6");
		EventCenter.instance().remove(this, "ShowRewardWin");
	}

	private void getMailList()
	{
		JSONNode sendData = new JSONClass();
		sendData["code"] = "21-1";
		sendData["data"] = new JSONClass();
		sendData["data"]["page"] = page + "";
		sendData["data"]["pagesize"] = "10";
		_root.NetProxyInc.send_to_socket_php(sendData, true);
	}

	public void Php_21_1(EventData e)
	{
		JSONNode content = (e.Data as JSONNode)["content"];
		// Page 1 replaces the list, later pages are appended to it.
		if(page == 1)
		{
			mailList = new JSONArray();
		}
		foreach(JSONNode mail in content["maillist"] as JSONArray)
		{
			mailList.Add(mail);
		}
		mailNums = content["mailnums"].AsInt;
		setMailList();
	}

	/// <summary>
	/// Reply to a row's attachment claim: shows the reward window, then reloads the list.
	/// </summary>
	public void Php_21_7(EventData e)
	{
		RewardData wardData = new RewardData();
		wardData.init(_root, (e.Data as JSONNode)["content"]["rewards"]);
		Transform windowInstantiate = Instantiate(Viewer.SignInRewardMC) as Transform;
		windowInstantiate.parent = Viewer.transform;
		windowInstantiate.localPosition = Vector3.zero;
		windowInstantiate.localScale = Vector3.one;
		C_RewardWindow rewardC = new C_RewardWindow();
		_root.MVCManagerInc.add_control("C_RewardWindow", rewardC);
		rewardC.Build(windowInstantiate.gameObject, this.transform);
		rewardC.Modeler.setInfo(wardData);
		page = 1;
		getMailList();
	}

	public void Php_14_6(EventData e)
	{
		SceneConfig.instance().show_systemTips("操作成功");
		page = 1;
		getMailList();
	}

	/// <summary>
	/// Sent by a reward row's "查看内容" with the whole mail node.
	/// </summary>
	public void ShowRewardWin(EventData e)
	{
		JSONNode info = e.Data as JSONNode;
		Viewer.text.text = info["content"];
		Viewer.time.text = DateTimeUtil.time_to_string_e8(info["sendtime"].AsDouble);
		Viewer.RewardWindow.SetActive(true);
	}

	public void on_ReciveBtn_click(EventData e)
	{
		Viewer.RewardWindow.SetActive(false);
	}

	public void on_more_click(EventData e)
	{
		page += 1;
		getMailList();
	}

	public void on_TabBtn_click(EventData e)
	{
		int selectTab = (int)e.Data;
		if(selectTab != currentTab)
		{
			// The old and new tab swap sprite and label colour, so the selected look moves.
			string spriteName = Viewer.TabSprites[currentTab].spriteName;
			Color labelColor = Viewer.TabLabels[currentTab].color;
			Viewer.TabSprites[currentTab].spriteName = Viewer.TabSprites[selectTab].spriteName;
			Viewer.TabLabels[currentTab].color = Viewer.TabLabels[selectTab].color;
			currentTab = selectTab;
			Viewer.TabSprites[currentTab].spriteName = spriteName;
			Viewer.TabLabels[currentTab].color = labelColor;
			setMailList();
		}
	}

	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}

	private void setMailList()
	{
		for(int i=0;i<controlList.Count;i++)
		{
			controlList[i].Destroy();
		}
		controlList.Clear();
		foreach(JSONNode mail in mailList)
		{
			if((string)mail["type"] == tabTypes[currentTab])
			{
				Transform item = Instantiate(Viewer.MailItem) as Transform;
				item.name = "item" + controlList.Count;
				item.parent = Viewer.Grid;
				item.localPosition = Vector3.zero;
				item.localScale = Vector3.one;
				C_MailItem itemC = new C_MailItem();
				itemC.Build(item.gameObject, this.transform);
				itemC.Modeler.setInfo(mail);
				controlList.Add(itemC);
			}
		}
		// More pages wait on the server while it holds more mails than were loaded.
		Viewer.moreGameObject.SetActive(mailNums > mailList.Count);
		Viewer.Grid.GetComponent<UIGrid>().Reposition();
		Viewer.ScrollView.ResetPosition();
	}
}
