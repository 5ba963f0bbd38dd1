/*
 * Runs a four-tab friends screen: tab 0 is friends, 1 is recommendations and search, 2 is stamina
 * gifts and 3 is the blacklist. init binds the view's buttons to handlers by method name,
 * subscribes to server replies, then requests the first friend page and the stamina list. Each
 * request sends a JSON node with a code string and a data object. The matching Php_ handler stores
 * the reply in friendList under the tab index and calls setFriendList to rebuild the rows.
 * TabState, the page counters and NewFriendId/BlackId, which Tab_Alert_panel records from a
 * clicked row, connect a popup selection to the confirm action that follows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
public class M_FriendsMain : ModelBase
{
	public V_FriendsMain Viewer;
	public C_FriendsMain Controler;

	JSONNode _Commit = new JSONClass();

	/// <summary>
	/// Index of the visible tab (0 friends, 1 recommended, 2 stamina, 3 blacklist). It picks the
	/// friendList slot that setFriendList renders and the page counter that More_Friend advances.
	/// </summary>
	int TabState = 0;
	/// <summary>
	/// Cached reply arrays, one slot per tab index. A slot stays null until its reply arrives, and
	/// init allocates a fresh array.
	/// </summary>
	JSONArray[] friendList = new JSONArray[4];

	/// <summary>
	/// Controllers for every row currently on screen, including a "more" row. clearControlList
	/// destroys them before each rebuild so rows from different tabs don't stack.
	/// </summary>
	List<C_FriendsItem> controlList;
	/// <summary>
	/// Name label tints chosen by UserGender: 0 takes Man and any other value takes Women.
	/// </summary>
	Color Man = new Color(0.003921569f,0.827451f,0.92156863f,1f);
	Color Women = new Color(0.85882354f,0.30980393f,0.8784314f,1f);
	int UserGender = 1;

	/// <summary>
	/// Action keys bound in order to Viewer.FriendBtn[0..5], so the view needs at least six
	/// buttons. Friends_Communite compares against these exact strings.
	/// </summary>
	string[] CommunitBtn = {"LeaveWord",
		                    "CheckInfo",
		                    "Challenge",
		                    "Delete",
		                    "BlackList",
		                    "Return"};

	int NewFriendId;//添加对象ID
	string searchName;//搜索对象姓名
	bool isSearching = false;//是否搜索
	string FriendName;//好友姓名
	int BlackId;//黑名单ID

	/// <summary>
	/// FriendCount and BlackCount are server totals, compared with the cached array length to
	/// decide whether a "more" row appears. PowerCount instead holds the cached stamina array
	/// length.
	/// </summary>
	int FriendCount;
	int PowerCount;
	int BlackCount;
	/// <summary>
	/// Page numbers start at 1 and are sent with each list request. Page 1 replaces the cache and
	/// later pages append, except recommendations, which always replace.
	/// </summary>
	int FriendPage = 1;
	int IntroPage  = 1;
	int PowerPage  = 1;
	int BlackPage  = 1;

	bool IsLast;
	int  PowerRemain;

	/// <summary>
	/// Makes the first stamina reply after init update only the red-dot badge and skip rebuilding
	/// rows.
	/// </summary>
	bool FirstIn = true;

	/// <summary>
	/// True when the last stamina reply had no endurancelist. It suppresses the "more" row on tab
	/// 2.
	/// </summary>
	bool PowerLast;

	/// <summary>
	/// Must run before any handler, because it allocates controlList and friendList, which the
	/// handlers index. Handlers are bound by method-name string, so these names must match the
	/// public methods below exactly. The third EventData argument is the key each handler compares
	/// with e.Data+"".
	/// </summary>
	public void init()
	{
		FirstIn = true;
		friendList = new JSONArray[4];
		controlList = new List<C_FriendsItem>();
		Viewer.CloseBtn          .onClick.Add(new EventDelegate(this,"on_CloseBtn_click",new EventData(this,null)));
		Viewer.TabBtns[0]        .onClick.Add(new EventDelegate(this,"on_Tab_Click",new EventData(this,null,"MyFriend")));
		Viewer.TabBtns[1]        .onClick.Add(new EventDelegate(this,"on_Tab_Click",new EventData(this,null,"NewFriend")));
		Viewer.TabBtns[2]        .onClick.Add(new EventDelegate(this,"on_Tab_Click",new EventData(this,null,"GetPower")));
		Viewer.TabBtns[3]        .onClick.Add(new EventDelegate(this,"on_Tab_Click",new EventData(this,null,"BlackList")));
		Viewer.RefreshRecommend  .onClick.Add(new EventDelegate(this,"refresh_Click",new EventData(this,null,"RefreshRecommend")));


		Viewer.CloseAddPanel     .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"CloseAddPanel")));
		Viewer.SearchFriend      .onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"SearchFriend")));
		Viewer.AddConfirm        .onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"AddConfirm")));
		Viewer.AddCancle         .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"AddCancle")));

		for(int index = 0;index < CommunitBtn.Length; index++)
			Viewer.FriendBtn[index].onClick.Add(new EventDelegate(this,"Friends_Communite",new EventData(this,null,CommunitBtn[index])));
		Viewer.FriendComClose    .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"CloseFriendCommuniPanel")));

		Viewer.LeaveWordComfirm  .onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"LeaveWordComfirm")));
		Viewer.LeaveWordClose    .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"LeaveWordClose")));
		Viewer.LeaveWordCancle   .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"LeaveWordClose")));

		Viewer.DelectClose       .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"DelectClose")));
		Viewer.DelectCancle      .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"DelectClose")));
		Viewer.DelectComfirm     .onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"DelectComfirm")));

		Viewer.ChallengeCancle   .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"ChallengeClose")));
		Viewer.ChallengeClose    .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"ChallengeClose")));
		Viewer.ChallengeComfirm  .onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"ChallengeComfirm")));

		Viewer.BlackCancleCancle .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"BlackAlertClose")));
		Viewer.BlackCancleClose  .onClick.Add(new EventDelegate(this,"Alert_Panel_Close",new EventData(this,null,"BlackAlertClose")));
		Viewer.BlackCancleComfirm.onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"BlackCancleComfirm")));

		Viewer.GetAllPower.onClick.Add(new EventDelegate(this,"Commit_Click",new EventData(this,null,"GetAllPower")));

		//------获得我的好友列表
		EventCenter.instance().asyn_add(this,"Php_14_1");
		EventCenter.instance().asyn_add(this,"Php_14_1_error");
		//------添加好友
		EventCenter.instance().asyn_add(this,"Php_14_2");
		EventCenter.instance().asyn_add(this,"Php_14_2_error");
		//-----删除好友
		EventCenter.instance().asyn_add(this,"Php_14_3");
		//------加为黑名单
		EventCenter.instance().asyn_add(this,"Php_14_4");
		//-----移除黑名单
		EventCenter.instance().asyn_add(this,"Php_14_5");
		EventCenter.instance().asyn_add(this,"Php_14_6");
		//-----获得新的友人
		EventCenter.instance().asyn_add(this,"Php_14_7");
		//-----获取黑名单
		EventCenter.instance().asyn_add(this,"Php_14_8");
		//-----获取体力列表
		EventCenter.instance().asyn_add(this,"Php_14_10");
		//-----领取体力
		EventCenter.instance().asyn_add(this,"Php_14_12");
		//-----一键领取
		EventCenter.instance().asyn_add(this,"Php_14_13");
		//-----获取挑战信息
		EventCenter.instance().asyn_add(this,"Php_14_14");
		//-----挑战好友
		EventCenter.instance().asyn_add(this,"Php_14_15");
		//----好友留言
		EventCenter.instance().asyn_add(this,"Php_21_3");
		//----查看好友详情
		EventCenter.instance().asyn_add(this,"Php_18_20");
		EventCenter.instance().asyn_add(this,"on_recommend_click");

		// Friend list and stamina list are requested together. On this first load the stamina
		// reply only sets the badge (see FirstIn).
		getFriend();
		getPowerList();
	}

	/// <summary>
	/// Asks for friend page FriendPage with ten entries per page; Php_14_1 handles the reply. Page
	/// and size travel as strings, as do the fields in the other requests.
	/// </summary>
	public void getFriend()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-1";
		newNode["data"] = new JSONClass();
		newNode["data"]["page"] = FriendPage+"";
		newNode["data"]["pagesize"] = 10 + "";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Sends a friend request to NewFriendId, which Tab_Alert_panel set from a recommended row. An
	/// empty message box falls back to the fixed greeting text. The add panel closes right after
	/// sending, before any reply, and Php_14_2 then reloads recommendations.
	/// </summary>
	public void addFriend()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-2";
		newNode["data"] = new JSONClass();
		newNode["data"]["friend_user_id"] = NewFriendId+"";
		if(Viewer.AddWords.value != string.Empty)
		{
			newNode["data"]["content"] = Viewer.AddWords.value;
		}
		else
		{
			newNode["data"]["content"] = "我对你一见如故，请加我为好友吧！";
		}
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	    Viewer.AddFriendPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Deletes NewFriendId. The force field is true+"", which in C# yields the string "True" with a
	/// capital T. Php_14_3 reloads the friend list from page 1.
	/// </summary>
	public void delectFriend()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-3";
		newNode["data"] = new JSONClass();
		newNode["data"]["friend_user_id"] = NewFriendId+"";
		newNode["data"]["force"] = true+"";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

    /// <summary>
    /// Blacklists NewFriendId. Friends_Communite reloads the friend list itself straight after
    /// sending, without waiting for Php_14_4.
    /// </summary>
    public void blackEnter()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-4";
		newNode["data"] = new JSONClass();
		newNode["data"]["friend_user_id"] = NewFriendId+"";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Uses BlackId, which only the "Black" branch of Tab_Alert_panel sets, rather than
	/// NewFriendId.
	/// </summary>
	public void blackRemove()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-5";
		newNode["data"] = new JSONClass();
		newNode["data"]["friend_user_id"] = BlackId+"";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Code 14-7 with an empty keyword fetches recommendations, four per page. searchFriend sends
	/// the same code with the typed keyword, so Php_14_7 serves both.
	/// </summary>
	public void getNewFriend()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-7";
		newNode["data"] = new JSONClass();
		newNode["data"]["page"] = IntroPage+"";
		newNode["data"]["pagesize"] = "4";
		newNode["data"]["keyword"] = "";
		_root.NetProxyInc.send_to_socket_php(newNode, true);

	}

	public void searchFriend()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-7";
		newNode["data"] = new JSONClass();
		newNode["data"]["keyword"] = searchName+"";
		newNode["data"]["page"] = IntroPage+"";
		newNode["data"]["pagesize"] = "4";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Blacklist page BlackPage with ten per page, handled by Php_14_8.
	/// </summary>
	public void getBlack()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-8";
		newNode["data"] = new JSONClass();
		newNode["data"]["page"] = BlackPage+"";
		newNode["data"]["pagesize"] = 10 + "";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Stamina gift page PowerPage with ten per page, handled by Php_14_10.
	/// </summary>
	public void getPowerList()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-10";
		newNode["data"] = new JSONClass();
		newNode["data"]["page"] = PowerPage+"";
		newNode["data"]["pagesize"] = 10 + "";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Claims all stamina gifts. The data field is an empty string here, not an object; Php_14_13
	/// reloads the list.
	/// </summary>
	public void getAllPower()
	{
		JSONNode newNode = new JSONClass();
		newNode["code"] = "14-13";
		newNode["data"] = "";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Php_14_14 fills in and opens the challenge popup, so the popup only appears once the server
	/// has answered.
	/// </summary>
	public void getChallengeInfo()
	{
	    JSONNode newNode = new JSONClass();
		newNode["code"] = "14-14";
		newNode["data"] = new JSONClass();
		newNode["data"]["friend_user_id"] = NewFriendId+"";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// This request goes to the battle proxy through MVCManager, not the PHP socket. round and
	/// friend_user_id sit at the top level rather than under data. It then posts checkNextNode
	/// asynchronously.
	/// </summary>
	public void challengeFriend()
	{
	  JSONNode newNode = new JSONClass();
	  newNode["code"] = "14-15";
	  newNode["round"].AsInt = 1;
	  newNode["friend_user_id"] = NewFriendId+"";
	  _root.MVCManagerInc.send("C_BattleProxy","get_data",newNode);
      EventCenter.instance().asyn_send(this,"checkNextNode",null);
	}

	/// <summary>
	/// Set by getFriendInfo and cleared by Php_18_20, so an 18-20 reply becomes a squad view only
	/// after this screen has asked for one.
	/// </summary>
	bool viewOtherSquadListen;
	public void getFriendInfo()
	{
		viewOtherSquadListen = true;
		JSONNode newNode = new JSONClass();
		newNode["code"] = "18-20";
		newNode["data"] = new JSONClass();
		newNode["data"]["user_id"] = NewFriendId+"";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// Null or empty text shows a tip and sends nothing. Commit_Click closes the panel in both
	/// cases.
	/// </summary>
	public void leaveWords()
	{
		if(Viewer.LeaveWordText.value == null || Viewer.LeaveWordText.value == string.Empty)
		{
			SceneConfig.instance().show_systemTips("留言内容不可为空！");
            return;
		}

		JSONNode newNode = new JSONClass();
		newNode["code"] = "21-3";
		newNode["data"] = new JSONClass();
		newNode["data"]["user_id"] = NewFriendId+"";
		newNode["data"]["title"] = "好友留言";
		newNode["data"]["content"] = Viewer.LeaveWordText.value+"";
		newNode["data"]["mail_id"] = SelfId+"";
		_root.NetProxyInc.send_to_socket_php(newNode, true);
	}

	/// <summary>
	/// setFriendList (tab 0) assigns each row's user_id here in turn, so it ends holding the last
	/// row's value from the latest rebuild. leaveWords sends it as mail_id.
	/// </summary>
	int SelfId;
	public void Php_14_1(EventData e)
	{
		JSONNode Result = (e.Data as JSONNode)["content"];

		// Page 1 replaces the cached list and later pages append to it. Paging therefore depends
		// on FriendPage being reset to 1 before any full refresh, as the delete, block and unblock
		// handlers and the tab switch do.
		if(FriendPage == 1)
			friendList[0] = Result["friendlist"] as JSONArray;
		else
			foreach(JSONNode f in Result["friendlist"].Childs) friendList[0].Add(f);

		// The server total, kept apart from the cached length so setFriendList can tell whether
		// more pages remain.
		FriendCount = Result["friendnums"].AsInt;
		setFriendList(TabState);
	}

	/// <summary>
	/// Reloads recommendations at the current IntroPage, not page 1.
	/// </summary>
	public void Php_14_2(EventData e)
	{
		SceneConfig.instance().show_systemTips("邀请已发出请等待对方确认！");
        getNewFriend();
	}

	/// <summary>
	/// Resets to page 1 because the reply handler only replaces the cache on page 1.
	/// </summary>
	public void Php_14_3(EventData e)
	{
		SceneConfig.instance().show_systemTips("删除好友成功！");
        FriendPage = 1;
		getFriend();
	}

	public void Php_14_4(EventData e)
	{
		SceneConfig.instance().show_systemTips("该玩家已被您加入黑名单！");
	}

	public void Php_14_5(EventData e)
	{
		SceneConfig.instance().show_systemTips("该玩家已被您移出黑名单！");
		BlackPage = 1;
		getBlack();
	}

	/// <summary>
	/// An empty recommendlist only shows a tip and leaves the previous cache and rows in place. A
	/// non-empty one always replaces the slot, since this tab shows a single page at a time.
	/// </summary>
	public void Php_14_7(EventData e)
	{
		JSONNode Result = (e.Data as JSONNode)["content"];

		bool KeyEmpty = Result["recommendlist"].Count == 0;
		if(KeyEmpty)
		{
			SceneConfig.instance().show_systemTips("没有更多好友可以显示！");
			return;
		}
		friendList[1] = Result["recommendlist"] as JSONArray;
		setFriendList(TabState);
	}

	public void Php_14_8(EventData e)
	{
		JSONNode Result = (e.Data as JSONNode)["content"];

		// Same replace-or-append rule as the friend list, keyed on BlackPage.
		if(BlackPage == 1)
			friendList[3] = Result["blacklist"] as JSONArray;
		else
			foreach(JSONNode f in Result["blacklist"].Childs) friendList[3].Add(f);

		BlackCount = Result["blacknums"].AsInt;
		setFriendList(TabState);
	}


	/// <summary>
	/// PowerLast is decided before caching, and setFriendList uses it to stop offering another
	/// page.
	/// </summary>
	public void Php_14_10(EventData e)
	{
		JSONNode Result = (e.Data as JSONNode)["content"];
		if(Result["endurancelist"] == null)
		{
			PowerLast = true;
		}
		else
		{
			PowerLast = false;
		}
		if(PowerPage == 1)
			friendList[2] = Result["endurancelist"] as JSONArray;
		else
			foreach(JSONNode f in Result["endurancelist"].Childs) friendList[2].Add(f);



		// Cached length, not a server total, and it also sets the badge number. For example, pages
		// of 10 and 3 entries give 13.
		PowerCount   = friendList[2].Count;
		PowerRemain  = Result["remainnums"].AsInt;

		if(PowerCount > 0)
		{
		   Viewer.RedPot.gameObject.SetActive(true);
		   Viewer.RedPotNum.text = PowerCount +"";
		}
		else
		{
		   Viewer.RedPot.gameObject.SetActive(false);
		}

		// Returns after the badge update only on the first reply after init. Later replies rebuild
		// whichever tab TabState names.
		if(FirstIn)
		{
			FirstIn = false;
			return;
		}
		setFriendList(TabState);
	}

	/// <summary>
	/// After a single claim, reloads stamina from page 1 so the badge and rows follow the server.
	/// </summary>
	public void Php_14_12(EventData e)
	{
		SceneConfig.instance().show_systemTips("成功领取1点体力！");
		PowerPage = 1;
		getPowerList();
	}

	public void Php_14_13(EventData e)
	{
		SceneConfig.instance().show_systemTips("一键领取成功！");
		PowerPage = 1;
		getPowerList();
	}

	/// <summary>
	/// Copies the four counts straight into labels, then shows the challenge popup.
	/// </summary>
	public void Php_14_14(EventData e)
	{
		JSONNode Result = (e.Data as JSONNode)["content"];
       Viewer.FriendRemain  .text = Result["remainchallengednums"];
	   Viewer.UserRemain    .text = Result["remainchallengenums"];
       Viewer.CanChallenge  .text = Result["maxpersonchallengenums"];
       Viewer.HasChallenge  .text = Result["personchallengenums"];
       Viewer.FriendChallenge.gameObject.SetActive(true);
	}

	public void Php_14_15(EventData e)
	{
	   fight_result(e);
	}

	public void Php_21_3(EventData e)
	{
		SceneConfig.instance().show_systemTips("留言成功！");
	}

	/// <summary>
	/// Ignores the reply unless getFriendInfo armed the flag. The flag clears first, so one request
	/// yields at most one squad view.
	/// </summary>
	public void Php_18_20(EventData e)
	{
		if(!viewOtherSquadListen)
			return;
		viewOtherSquadListen = false;
		C_Squad Control = new C_Squad();
		Control.BuildViewOtherSquad();
		Control.ViewOtherModeler.initData(e.Data as JSONNode);
	}

	public void Php_14_1_error(EventData e)
	{
		
	}

	public void Php_14_2_error(EventData e)
	{
		
	}

	/// <summary>
	/// Takes a row's info with a Tab key of "Recommend", "Friends" or "Black". It opens the
	/// matching popup and stores the id that the later confirm uses. Any other Tab value does
	/// nothing.
	/// </summary>
	public void Tab_Alert_panel(JSONNode Info)
	{
		string tab = (string)Info["Tab"];
		//处理弹出菜单
		if(tab == "Recommend")
		{
			Viewer.AddWords.value = string.Empty;
		    Viewer.AddFriendPanel.gameObject.SetActive(true);
		    NewFriendId = Info["UserId"].AsInt;
			UserGender  = Info["UserGender"].AsInt;
		}

		// Closes the leave-word, delete and challenge popups first so none stays open for a
		// different friend. UserGender and FriendName are kept for the delete popup.
		if(tab == "Friends")
		{
			close_alert_tip();

			UserGender    = Info["UserGender"].AsInt;

			if(UserGender == 0)
			{
				Viewer.FriendComName.color    = Man;
			}
			else
			{
				Viewer.FriendComName.color    = Women;
			}
			Viewer.FriendComName.text     = (string)Info["UserName"];
		    Viewer.FriendCom.gameObject.SetActive(true);
			FriendName    = (string)Info["UserName"] + "";
			NewFriendId   = Info["UserId"].AsInt;
		}

		if(tab == "Black")
		{
		   Viewer.BlackAlert.gameObject.gameObject.SetActive(true);
		   BlackId = Info["UserId"].AsInt;
		}
	}

	/// <summary>
	/// Each close or cancel button passes a key, and several share one. For example, LeaveWordClose
	/// and LeaveWordCancle both hide the leave-word panel. A key with no match hides nothing.
	/// </summary>
	public void Alert_Panel_Close(EventData e)
	{
	    if(e.Data+"" == "CloseAddPanel")
		{
			Viewer.AddFriendPanel.gameObject.SetActive(false);
		}

		if(e.Data+"" == "AddCancle")
		{
			Viewer.AddFriendPanel.gameObject.SetActive(false);
		}

		if(e.Data+"" == "CloseFriendCommuniPanel")
		{
			Viewer.FriendCom.gameObject.SetActive(false);
		}

		if(e.Data+"" == "LeaveWordClose")
		{
			Viewer.LeaveWord.gameObject.SetActive(false);
		}

		if(e.Data+"" == "DelectClose")
		{
			Viewer.DelectFriend.gameObject.SetActive(false);
		}

		if(e.Data+"" == "ChallengeClose")
		{
			Viewer.FriendChallenge.gameObject.SetActive(false);
		}

		if(e.Data+"" == "BlackAlertClose")
		{
			Viewer.BlackAlert.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Confirm buttons, routed by the key bound in init. At most one branch matches a given key.
	/// </summary>
	public void Commit_Click(EventData e)
	{
		if(e.Data+"" == "SearchFriend")
		{
		   // An empty string passes this check. It then sends an empty keyword, as getNewFriend
		   // does, while still setting isSearching, so refresh keeps using searchFriend.
		   if(Viewer.SearchName.value != null)		
		   {
			   searchName = Viewer.SearchName.value;
			   IntroPage = 1;
			   searchFriend();
			   isSearching = true;
		   }
		}
		if(e.Data+"" == "AddConfirm")
		{
	   		addFriend();
		}

		if(e.Data+"" == "DelectComfirm")
		{
			Viewer.DelectFriend.gameObject.SetActive(false);
		    delectFriend();
		}
		if(e.Data+"" == "ChallengeComfirm")
		{
		    challengeFriend();
			Viewer.FriendChallenge.gameObject.SetActive(false);
		}

		// Unblocks BlackId, then reloads friends from page 1 without waiting. The blacklist
		// reloads when Php_14_5 arrives.
		if(e.Data+"" == "BlackCancleComfirm")
		{
			Viewer.BlackAlert.gameObject.SetActive(false);
			blackRemove();
			FriendPage = 1;
			getFriend();
		}

		if(e.Data+"" == "GetAllPower")
		{
			getAllPower();
		}

		if(e.Data+"" == "LeaveWordComfirm")
		{
			leaveWords();
			Viewer.LeaveWord.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The friend popup's six actions. Each acts on the NewFriendId, FriendName and UserGender
	/// stored by the Friends branch of Tab_Alert_panel.
	/// </summary>
	public void Friends_Communite(EventData e)
	{
		if(e.Data+"" == "Return")
		{
			Viewer.FriendCom.gameObject.SetActive(false);
		}
		if(e.Data+"" == "BlackList")
		{
			Viewer.FriendCom.gameObject.SetActive(false);
			blackEnter();
			FriendPage = 1;
			getFriend();
		}
		// Only opens the confirm popup, tinted by gender; the request goes out on DelectComfirm.
		if(e.Data+"" == "Delete")
		{
			if(UserGender == 0)
			{
				Viewer.DelectNam.color    = Man;
			}
			else
			{
				Viewer.DelectNam.color    = Women;
			}
			Viewer.DelectNam.text = FriendName;
			Viewer.DelectFriend.gameObject.SetActive(true);
		}
		// Leaves the friend popup open; the challenge panel appears when Php_14_14 replies.
		if(e.Data+"" == "Challenge")
		{
		    getChallengeInfo();
		}
		if(e.Data+"" == "CheckInfo")
		{
			Viewer.FriendCom.gameObject.SetActive(false);
			getFriendInfo();
		}
		if(e.Data+"" == "LeaveWord")
		{
			Viewer.LeaveWord.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Rebuilds one tab from the cache. It destroys the current row controllers, instantiates the
	/// FriendItem prefab for each shown entry under that tab's panel, and stacks rows downward at y
	/// = 245 - 115*row, so row 0 sits at 245 and row 3 at -100. Tabs 0 and 3 count only entries
	/// whose status matches, so filtered entries leave no gaps.
	/// </summary>
	public void setFriendList(int state)
    {
		// State 0 to 2 reads its own slot and any other value reads slot 3. The chosen slot must
		// be non-null, because Count is read before the switch.
		JSONArray friend;
		if(state == 0)           friend = friendList[0];
		else if(state == 1)      friend = friendList[1];
		else if(state == 2)      friend = friendList[2];
		else  	                 friend = friendList[3];
		int count = friend.Count;

		switch(state)
		{
			case 0:

				clearControlList();
				HideEmpty();
				int realTop = 0;
				for(int index = 0;index < count;index++)
				{
					JSONNode getTemplate = friend[index]["frienduserinfo"];
					SelfId = friend[index]["user_id"].AsInt;
					// Entries whose status is not "friend" get no row, and realTop does not
					// advance for them.
					if(((string)friend[index]["status"]+"") == "friend")
					{

						Transform friendItem = UnityEngine.Object.Instantiate(Viewer.FriendItem) as Transform;
						Transform FriendPanel = Viewer.FriendPanel;
						friendItem.parent     = FriendPanel;
						friendItem.localPosition = new Vector3(0,245-115*realTop,0);
						friendItem.localScale    = Vector3.one;

						C_FriendsItem friendControl = new C_FriendsItem();
						friendControl.Build(friendItem.gameObject,this.transform);
						friendControl.Modeler.SetUserInfo(getTemplate,realTop,state);
						// "1" sets sendState(false) and "0" sets sendState(true). Any other value
						// leaves the row's default.
						if(((string)friend[index]["isendurance"]+"") == "1")
						{
							friendControl.Modeler.sendState(false);
						}
					if(((string)friend[index]["isendurance"]+"") =="0")
						{
							friendControl.Modeler.sendState(true);
						}
						controlList.Add(friendControl);
						realTop += 1;
					}
				}

				// A "more" row follows when the total exceeds what is cached. For example,
				// FriendCount 23 with 10 cached puts it at row 10, y = 245 - 1150 = -905.
				if(FriendCount > friendList[0].Count)
				{						
					more_friend_btn(realTop,"Friend");
				}
				// Shows the server total over a fixed 100.
				Viewer.FriendNum.text = FriendCount+"/100";
				UIScrollView SV = Viewer.FriendPanel.GetComponent<UIScrollView>();
				SV.ResetPosition();
				Viewer.FriendEmpty.SetActive(true);
				break;

			// Shows at most four rows, with no "more" row; this tab pages through refresh_Click
			// instead.
			case 1:
				clearControlList();
				int tcount;
				// Takes the smaller of count and 4, so six entries give 4 rows and two give 2.
				tcount = 4>count ? count : 4;

				for(int index = 0; index < tcount; index++)
			    {
					JSONNode getTemplate = friend[index]["userinfo"];
	
					Transform friendItem = UnityEngine.Object.Instantiate(Viewer.FriendItem) as Transform;
					Transform FriendPanel = Viewer.NewFriendPanel;
					friendItem.parent     = FriendPanel;
					friendItem.localPosition = new Vector3(0,245-115*index,0);
					friendItem.localScale    = Vector3.one;

					C_FriendsItem friendControl = new C_FriendsItem();
					friendControl.Build(friendItem.gameObject,this.transform);
					friendControl.Modeler.SetUserInfo(getTemplate,index,state);
					controlList.Add(friendControl);
				}
				break;

			case 2:
				clearControlList();
			    HideEmpty();

				int realNum = 0;
				for(int index = 0;index < count;index++)
				{
					JSONNode getTemplate = friend[index]["frienduserinfo"];
					// Writes id and passseconds into the cached frienduserinfo node itself, so the
					// row model receives them inside getTemplate.
					getTemplate["id"]     = friend[index]["id"];
					getTemplate["passTime"] = friend[index]["passseconds"];
					Transform friendItem = UnityEngine.Object.Instantiate(Viewer.FriendItem) as Transform;
					Transform FriendPanel = Viewer.PowerScroll;
					friendItem.parent     = FriendPanel;
					friendItem.localPosition = new Vector3(0,245-115*realNum,0);
					friendItem.localScale    = Vector3.one;

					C_FriendsItem friendControl = new C_FriendsItem();
					friendControl.Build(friendItem.gameObject,this.transform);
					friendControl.Modeler.SetUserInfo(getTemplate,realNum,state);
					controlList.Add(friendControl);
					realNum += 1;
				}
				// A "more" row needs at least 10 cached entries and a last reply that held a list.
				if(PowerCount >= 10 && !PowerLast)
					more_friend_btn(realNum,"Power");

				Viewer.GetPowerRemain.text = PowerRemain+"";

				UIScrollView PSV = Viewer.PowerScroll.GetComponent<UIScrollView>();
				PSV.ResetPosition();
				Viewer.PowerEmpty.SetActive(true);
				break;

			case 3:

				int realCount = 0;
				clearControlList();
				HideEmpty();
				for(int index = 0;index < count;index++)
				{
					JSONNode getTemplate = friend[index]["frienduserinfo"];
					if( ((string)friend[index]["status"]+"") == "blacklist")
					{

						Transform friendItem  = UnityEngine.Object.Instantiate(Viewer.FriendItem) as Transform;
						Transform FriendPanel = Viewer.BlackPanel;
						friendItem.parent     = FriendPanel;
						friendItem.localPosition = new Vector3(0,245-115*realCount,0);
						friendItem.localScale    = Vector3.one;

						C_FriendsItem friendControl = new C_FriendsItem();
						friendControl.Build(friendItem.gameObject,this.transform);
						friendControl.Modeler.SetUserInfo(getTemplate,realCount,state);
						controlList.Add(friendControl);
						realCount += 1;
					}
				}

				// Same total-versus-cached test as tab 0, using BlackCount.
				if(BlackCount > friendList[3].Count)
				{
					more_friend_btn(realCount,"Black");
				}

				Viewer.BlackNum.text = BlackCount+"/100";

				UIScrollView BSV = Viewer.BlackPanel.GetComponent<UIScrollView>();
				BSV.ResetPosition();
				Viewer.BlackEmpty.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// Advances IntroPage before repeating the last mode, search or recommend. If that page comes
	/// back empty, Php_14_7 shows a tip and keeps the old rows.
	/// </summary>
	public void refresh_Click(EventData e)
    {
		if(e.Data+"" == "RefreshRecommend")
		{
			IntroPage += 1;
			if(isSearching)
			{
				searchFriend();
			}
			else
			{
		        getNewFriend();
			}
		}
	}

	/// <summary>
	/// Destroys each row controller, then empties the list so the next rebuild starts fresh.
	/// </summary>
	void clearControlList() {
		int count = controlList.Count;
		for(int index = 0;index < count;index++){
			C_FriendsItem control = controlList[index];
			control.Destroy();
		}
		controlList.Clear();
	}

	/// <summary>
	/// Resets only TabState before loading the Home control; the page counters keep their values.
	/// </summary>
	public void on_CloseBtn_click(EventData e)
	{
		TabState = 0;
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}

	/// <summary>
	/// Clicking the active tab does nothing. A switch hides the previous panel through
	/// tab_Sprite_change while TabState still names it, resets the new tab's page to 1 and sends
	/// its request. The rows appear when the reply calls setFriendList with the updated TabState.
	/// </summary>
	public void on_Tab_Click(EventData e)
	{
		if((e.Data+"" == "MyFriend") && (TabState != 0))
	    {
		    tab_Sprite_change(TabState);

	     	Viewer.Panels[0].gameObject.SetActive(true);
			FriendPage = 1;
			getFriend();
		    Viewer.TabSprite[0].spriteName = "bt_006";
		    TabState = 0;
		}

		// Also clears the search box and isSearching, so the refresh button goes back to plain
		// recommendations.
		if((e.Data+"" == "NewFriend") && (TabState != 1))
		{
			isSearching = false;
			tab_Sprite_change(TabState);
			Viewer.Panels[1].gameObject.SetActive(true);
			IsLast = false;
			Viewer.SearchName.value = string.Empty;
			IntroPage = 1;
			getNewFriend();
		    Viewer.TabSprite[1].spriteName = "bt_006";
			TabState = 1;
		}

		if((e.Data+"" == "GetPower") && (TabState != 2))
		{
			tab_Sprite_change(TabState);
			Viewer.Panels[2].gameObject.SetActive(true);
			PowerPage = 1;
			getPowerList();
		    Viewer.TabSprite[2].spriteName = "bt_006";
			TabState = 2;
		}

		if((e.Data+"" == "BlackList") && (TabState != 3))
		{
			tab_Sprite_change(TabState);
		    Viewer.Panels[3].gameObject.SetActive(true);
			BlackPage = 1;
		    getBlack();
		    Viewer.TabSprite[3].spriteName = "bt_006";
			TabState = 3;
		}

	}

	public void fight_result(EventData e)
	{
	}

	/// <summary>
	/// LastTab must be a valid index into both Panels and TabSprite (0 to 3).
	/// </summary>
	public void tab_Sprite_change(int LastTab)
	{
		Viewer.Panels[LastTab].gameObject.SetActive(false);
	    Viewer.TabSprite[LastTab].spriteName = "bt_007"; 
	}

	public void close_alert_tip()
	{
		Viewer.LeaveWord.gameObject.SetActive(false);
		Viewer.DelectFriend.gameObject.SetActive(false);
		Viewer.FriendChallenge.gameObject.SetActive(false);
	}

	/// <summary>
	/// Adds one extra row at the given row index with the same spacing. It is tracked in
	/// controlList so the next rebuild destroys it, and any type other than "Friend" or "Power"
	/// goes under BlackPanel.
	/// </summary>
	public void more_friend_btn(int index,string type)
	{
		Transform friendItem = UnityEngine.Object.Instantiate(Viewer.FriendItem) as Transform;

		Transform TempPanel = Viewer.BlackPanel;
		
		if(type == "Friend")  TempPanel = Viewer.FriendPanel;
		else if(type == "Power")  TempPanel = Viewer.PowerScroll;
		else              TempPanel = Viewer.BlackPanel;

		friendItem.parent     = TempPanel;
		friendItem.localPosition   = new Vector3(0,245-115*index,0);
		friendItem.localScale      = Vector3.one;

		C_FriendsItem friendControl = new C_FriendsItem();
		friendControl.Build(friendItem.gameObject,this.transform);
		controlList.Add(friendControl);
		friendControl.Modeler.setMore(index);
	}

	/// <summary>
	/// Tab 1 has no "more" paging; its paging goes through refresh_Click.
	/// </summary>
	public void More_Friend()
	{
		switch(TabState)
		{
			case 0:
			   FriendPage += 1;
			   getFriend();
			   break;
			case 1:
			break;
			case 2:
			   PowerPage += 1;
			   getPowerList();
			   break;
			case 3:
			   BlackPage += 1;
			   getBlack();
			   break;
		}
	}

	/// <summary>
	/// Hides every tab's empty-state object before a rebuild.
	/// </summary>
	public void HideEmpty()
	{
		Viewer.FriendEmpty.SetActive(false);
	    Viewer.PowerEmpty.SetActive(false);
		Viewer.BlackEmpty.SetActive(false);
	}

	/// <summary>
	/// Removes the Php_ reply subscriptions that init added.
	/// </summary>
	public void Destroy()
    {
		EventCenter.instance().remove(this, "Php_14_1");
		EventCenter.instance().remove(this, "Php_14_1_error");
		EventCenter.instance().remove(this, "Php_14_2");
		EventCenter.instance().remove(this, "Php_14_2_error");
		EventCenter.instance().remove(this, "Php_14_3");
		EventCenter.instance().remove(this, "Php_14_4");
		EventCenter.instance().remove(this, "Php_14_5");
		EventCenter.instance().remove(this, "Php_14_6");
		EventCenter.instance().remove(this, "Php_14_7");
		EventCenter.instance().remove(this, "Php_14_8");
		EventCenter.instance().remove(this, "Php_14_10");
		EventCenter.instance().remove(this, "Php_14_12");
		EventCenter.instance().remove(this, "Php_14_13");
		EventCenter.instance().remove(this, "Php_14_14");
		EventCenter.instance().remove(this, "Php_14_15");
		EventCenter.instance().remove(this, "Php_21_3");
		EventCenter.instance().remove(this, "Php_18_20");
	}
}
