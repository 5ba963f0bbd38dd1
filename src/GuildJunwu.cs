/*
 * Shows a pop-up of actions that the player can take on a guild member, or on themselves, and
 * picks the buttons from the player's rank and the target's rank. initData must run before any
 * click, because it stores the root, the target's id and name, and signal. on_btns_click uses
 * signal to turn a button index into an action. Each action either sends a socket request, opens
 * another controller, or first opens a confirmation TipPanel. Several actions close the pop-up
 * once they send, while adding a friend closes it only when the reply arrives.
 */
using UnityEngine;
using System;
using SimpleJSON;

public class GuildJunwu : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger[] Btns;
	public UILabel[] BtnLabels;
	public UISprite Bg1;
	public UISprite Bg2;
	public UISprite Bg3;
	private int userid;
	/// <summary>
	/// Case code set by initData: 1 is the player themselves, 2 and 4 are peers limited to spar,
	/// friend and chat, 3 is a member seen by a vice leader, 5 is the leader seen by a vice leader,
	/// and 6 and 7 are a member or vice leader seen by the leader.
	/// </summary>
	private int signal;
	private string username;

	private static string[] arr1 = {"切磋", "加好友", "弹劾军团长", "私聊"};
	private static string[] arr4 = {"切磋", "加好友", "踢出军团", "私聊"};
	private static string[] arr2 = {"切磋", "加好友", "任命副团长", "转让军团长", "踢出军团", "私聊"};
	private static string[] arr3 = {"切磋", "加好友", "职位罢免", "转让军团长", "踢出军团", "私聊"};
	private static string[] arr5 = {"切磋", "加好友", "私聊"};
	private static string[] arr6 = {"退出军团"};

	public Transform tipPanel;
	private MainCore _root;
	/// <summary>
	/// Stays empty unless onTransferConfirm sets it, and sendCodeJunwu hashes it for every request
	/// type.
	/// </summary>
	private string pwd;

	public void Awake()
	{
		pwd = string.Empty;
		// on_close_click removes these same two listeners, so the two lists must stay in step.
		EventCenter.instance().asyn_add(this, "Php_36_30");
		EventCenter.instance().asyn_add(this, "Php_14_2");

		CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		for(int i=0, length = Btns.Length; i<length; i++)
		{
			Btns[i].onClick.Add(new EventDelegate(this, "on_btns_click", new EventData(this, i.ToString())));
		}
	}


	public void on_close_click()
	{
		EventCenter.instance().remove(this, "Php_36_30");
		EventCenter.instance().remove(this, "Php_14_2");
		UnityEngine.Object.Destroy(gameObject);
	}

	private void on_btns_click(EventData e)
	{
		// Button index means different actions per signal: index 2 is impeach (5), appoint (6),
		// unseat (7), chat (2, 4) or kick (3), matching the label arrays arr1, arr2, arr3, arr5 and
		// arr4.
		switch(e.Name)
		{
		case "0":
			if(signal == 1)
			{
				sendCodeQuit();
				//退出
			}
			else
			{
				sendCodeQiecuo();
				//切磋
			}
			break;
		case "1"://加好友
			this.sendCodeAddFriends();
			break;
		case "2":
			if(signal == 5)
			{
				this.onImpeachClick();
				//弹劾
			}
			else if(signal == 6)
			{
				this.sendCodeJunwu("appoint");
				//任命副团长
			}
			else if(signal == 7)
			{
				this.sendCodeJunwu("unseat");
				//职位罢免
			}
			else if(signal == 2 || signal == 4)
			{
				this.sendCodeChat();
				//私聊
			}
			else if(signal == 3)
			{
				this.onRemoveClick();
				//踢出军团
			}
			break;
		case "3":
			// With arr4 (signal 3) and arr1 (signal 5) the fourth label is chat, while with arr2
			// and arr3 index 3 is transfer.
			if(signal == 3 || signal == 5)
			{
				this.sendCodeChat();
				//私聊
			}
			else if(signal == 6 || signal == 7)
			{
				this.onTransferClick();
				//团长转让
			}
			break;
		case "4":
			if(signal == 6 || signal == 7)
			{
				this.onRemoveClick();
				//踢出军团
			}
			break;
		case "5":
			if(signal == 6 || signal == 7)
			{
				this.sendCodeChat();
				//私聊
			}
			break;
		}
	}
	
	private void onTransferClick()
	{
		// The password dialog is drawn one depth above this pop-up so it shows in front of it, and
		// the transfer itself is sent only when the dialog calls onTransferConfirm with the
		// password.
		C_GuildPasswordValid ctrl = new C_GuildPasswordValid();
		_root.MVCManagerInc.add_control("C_GuildPasswordValid", ctrl);
		ctrl.Modeler.setInfo(string.Empty, 5);
		int selfDepth = transform.GetComponent<UIPanel>().depth;
		ctrl.Viewer.transform.GetComponent<UIPanel>().depth = selfDepth + 1;
		ctrl.Modeler.confirm = onTransferConfirm;
	}
	
	private void onTransferConfirm(string _pwd)
	{
		// The password must be stored before sendCodeJunwu reads and hashes it.
		pwd = _pwd;
		sendCodeJunwu("transfer");
		on_close_click();
	}

	private void onImpeachClick()
	{
		// The tip panel is parented to this pop-up at unit scale and centred, so destroying the
		// pop-up also destroys the tip panel.
		Transform _TipPanel = UnityEngine.Object.Instantiate(tipPanel) as Transform;
		_TipPanel.parent = this.transform;
		_TipPanel.localScale = Vector3.one;
		_TipPanel.localPosition = Vector3.zero;
		TipPanel tp = _TipPanel.GetComponent<TipPanel>();
		tp.confirm = onImpeachConfirm;
		tp.init("提示", string.Format("{0}{1}", "弹劾军团长后，您将成为新军团长!\n  是否花费", "[ffff00]300[ffffff]钻石弹劾军团长"));
	}
	
	private void onImpeachConfirm()
	{
		SceneConfig.instance().show_systemTips("功能暂未开放");
	}

	
	private void onRemoveClick()
	{
		Transform _TipPanel = UnityEngine.Object.Instantiate(tipPanel) as Transform;
		_TipPanel.parent = this.transform;
		_TipPanel.localScale = Vector3.one;
		_TipPanel.localPosition = Vector3.zero;
		TipPanel tp = _TipPanel.GetComponent<TipPanel>();
		tp.confirm = onRemoveConfirm;
		tp.init("提示", string.Format("{0}{1}{2}", "是否要将", username, "踢出军团"));
	}
	
	private void onRemoveConfirm()
	{
		sendCodeJunwu("remove");
		on_close_click();
	}

	private void sendCodeChat()
	{
		C_Chat ctrl = new C_Chat();
		_root.MVCManagerInc.add_control("C_Chat", ctrl);
		ctrl.Modeler.setTabTemp(1, username, false);
		on_close_click();
	}

	private void sendCodeAddFriends()
	{
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "14-2";
		messageBody["data"] = new SimpleJSON.JSONClass();		
		// The friend id is sent as a string, and the reply goes to Php_14_2, which closes the
		// pop-up.
		messageBody["data"]["friend_user_id"] = userid.ToString();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	private void sendCodeQuit()
	{
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "36-40";
		messageBody["data"] = new SimpleJSON.JSONClass();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}
	
	private void Php_36_30(EventData _v)
	{

	}

	private void Php_14_2(EventData _v)
	{
		// Only code 0 shows the request-sent tip, but the pop-up closes whatever the code is.
		int code = ((_v.Data as SimpleJSON.JSONNode)["code"]).AsInt;
		if(code == 0)
		{
			SceneConfig.instance().show_systemTips("请求已发送，请耐心等待");
		}
		on_close_click();
	}

	private void sendCodeQiecuo()
	{
		// Unlike the socket requests, this message puts user_id at the top level rather than under
		// data, and is handed to the newly registered battle proxy.
		C_BattleProxy ctrl = new C_BattleProxy();
		_root.MVCManagerInc.add_control("C_BattleProxy", ctrl);
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		messageBody["code"] = "36-30";
		messageBody["user_id"].AsInt = userid;
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", messageBody);
	}

	private void sendCodeJunwu(string type)
	{
		SimpleJSON.JSONNode messageBody = new SimpleJSON.JSONClass();
		// Shared request for appoint, unseat, remove and transfer, whose type string comes from
		// its callers.
		messageBody["code"] = "36-6";
		messageBody["data"] = new SimpleJSON.JSONClass();		
		messageBody["data"]["user_id"] = userid.ToString();
		messageBody["data"]["type"] = type;
		messageBody["data"]["password"] = MD5.create(pwd);
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
		on_close_click();
	}

	public void initData(int _userid, int userrank, string _username, MainCore root)
	{
		_root = root;
		int myrank = _root.GuildInfo["teammemberinfo"]["rank"].AsInt;
		int btnCount = 0;
		string[] arrt = null;
		// Example: a vice leader (myrank 1) who opens a plain member (userrank 0) gets arr4,
		// signal 3 and four buttons.
		if(myrank == 0)
		{
			btnCount = 3;
			if(_userid == _root.UserInfo["user_id"].AsInt)//自己
			{
				btnCount = 1;
				arrt = arr6;
				signal = 1;
			}
			else//团员
			{
				arrt = arr5;
				signal = 2;
			}
		}
		else if(myrank == 1)
		{

			btnCount = 4;
			if(_userid == _root.UserInfo["user_id"].AsInt)//自己
			{
				btnCount = 1;
				arrt = arr6;
				signal = 1;
			}
			else if(userrank == 0)//团员
			{
				arrt = arr4;
				signal = 3;
			}
			else if(userrank == 1)//副团长
			{
				arrt = arr5;
				// A vice leader viewing another vice leader gets only spar, friend and chat.
				btnCount = 3;
				signal = 4;
			}
			else if(userrank == 2)//团长
			{
				arrt =arr1;
				signal = 5;
			}
		}
		else if(myrank == 2)
		{
			
			btnCount = 6;
			if(userrank == 0)//团员
			{
				arrt = arr2;
				signal = 6;
			}
			else if(userrank == 1)//副团长
			{
				arrt = arr3;
				signal = 7;
			}
		}
		// Only the first btnCount buttons are switched on and labelled, and the loop never
		// switches off the others.
		for(int i=0, length = Btns.Length; i<length; i++)
		{
			if(i<btnCount)
			{
				Btns[i].gameObject.SetActive(true);
				BtnLabels[i].text = arrt[i];
			}
		}
		// Each background grows 65 units per button, so with 4 buttons Bg1 is 36 + 260 = 296, Bg2
		// is 345 and Bg3 is 370.
		Bg1.height = 36 + 65*btnCount;
		Bg2.height = 85 + 65*btnCount;
		Bg3.height = 110 + 65*btnCount;
		this.userid = _userid;
		this.username = _username;
	}
}
