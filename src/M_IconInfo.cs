/*
 * Model for a player's info popup opened from a chat row. setInfo stores the player's id and
 * nickname, which the action buttons use: friend request 14-2, blacklist 14-4, leave message 21-3,
 * and a squad view request 18-20. The reply to each arrives as the event of the same name
 * registered in init and shows a tip or opens a view; Destroy removes these subscriptions. The
 * chat button opens or reuses the chat window on the private tab with this nickname, then closes
 * the popup.
 */
using UnityEngine;
using SimpleJSON;

public class M_IconInfo : ModelBase {
	public V_IconInfo Viewer;
	public C_IconInfo Controler;

    /// <summary>
    /// Filled by setInfo; every request below sends it as the target player.
    /// </summary>
    private int user_id;
    /// <summary>
    /// Nickname from setInfo, passed to the chat window as the private chat name.
    /// </summary>
    private string name;
	public void init()
	{
        EventCenter.instance().asyn_add(this, "Php_18_20");
        EventCenter.instance().asyn_add(this, "Php_14_2");
        EventCenter.instance().asyn_add(this, "Php_14_4");
        EventCenter.instance().asyn_add(this, "Php_21_3");
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        Viewer.BackBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        Viewer.CheckInfoBtn.onClick.Add(new EventDelegate(this, "on_CheckInfoBtn_click", new EventData(this, null)));
        Viewer.AddFriendBtn.onClick.Add(new EventDelegate(this, "on_AddFriendBtn_click", new EventData(this, null)));
        Viewer.ChatBtn.onClick.Add(new EventDelegate(this, "on_ChatBtn_click", new EventData(this, null)));
        Viewer.AddBlackBtn.onClick.Add(new EventDelegate(this, "on_AddBlackBtn_click", new EventData(this, null)));
        Viewer.LeaverMsgBtn.onClick.Add(new EventDelegate(this, "on_LeaverMsgBtn_click", new EventData(this, null)));
        Viewer.LeaveMsgCloseBtn.onClick.Add(new EventDelegate(this, "on_LeaverMsgClose_click", new EventData(this, null)));
        Viewer.LeaveMsgClose1Btn.onClick.Add(new EventDelegate(this, "on_LeaverMsgClose_click", new EventData(this, null)));
        Viewer.LeaveMsgSendBtn.onClick.Add(new EventDelegate(this, "on_LeaveMsgSendBtn_click", new EventData(this, null)));
	}
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_18_20");
        EventCenter.instance().remove(this, "Php_14_2");
        EventCenter.instance().remove(this, "Php_14_4");
        EventCenter.instance().remove(this, "Php_21_3");
    }
	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control ("C_IconInfo");
	}

    public void on_AddFriendBtn_click(EventData e)
    {

        JSONClass sendclass = new JSONClass();
        sendclass["code"] = "14-2";
        sendclass["data"] = new JSONClass();
        // The target id goes in as a number through AsInt, and the greeting text is fixed.
        sendclass["data"]["friend_user_id"].AsInt = user_id;
        sendclass["data"]["content"] = "我对你一见如故，请加我为好友吧！";

        _root.NetProxyInc.send_to_socket_php(sendclass, true);
    }
    public void Php_14_2(EventData e)
    {
        SceneConfig.instance().show_systemTips("邀请已发出请等待对方确认！");
    }
    public void on_ChatBtn_click(EventData e)
    {
        // When no chat model exists, a new chat window is created and setTabTemp gets false, so
        // the switch waits for Php_15_1 to deliver history. An already open chat switches at once
        // with true.
        bool hadCreateControl = false;
        M_Chat chatModel = _root.MVCManagerInc.get_model("C_Chat") as M_Chat;
        if (chatModel == null)
        {
            C_Chat mCChat = new C_Chat();
            _root.MVCManagerInc.add_control("C_Chat", mCChat);
            mCChat.Modeler.setTabTemp(1, name, hadCreateControl);
        }
        else
        {
            chatModel.setTabTemp(1, name, true);
        }
        // The popup closes itself in both cases.
        _root.MVCManagerInc.del_control("C_IconInfo");
    }

    public void on_AddBlackBtn_click(EventData e)
    {
        JSONClass sendclass = new JSONClass();
        sendclass["code"] = "14-4";
        sendclass["data"] = new JSONClass();
        sendclass["data"]["friend_user_id"].AsInt = user_id;
        _root.NetProxyInc.send_to_socket_php(sendclass, true);
    }
    public void Php_14_4(EventData e)
    {
        SceneConfig.instance().show_systemTips("该玩家已被您加入黑名单！");
    }

    public void on_LeaverMsgBtn_click(EventData e)
    {
        Viewer.LeaveMsgObj.SetActive(true);
    }
    public void on_LeaverMsgClose_click(EventData e)
    {
        Viewer.LeaveMsgObj.SetActive(false);
        Viewer.LeaveMsgInput.value = string.Empty;
    }
    public void on_LeaveMsgSendBtn_click(EventData e)
    {
        string content = Viewer.LeaveMsgInput.value;
        // Only an exactly empty message is refused with a tip; text made only of spaces is sent.
        if (content == string.Empty)
        {
            SceneConfig.instance().show_systemTips("留言不能为空");
            return;
        }
        JSONClass sendclass = new JSONClass();
        sendclass["code"] = "21-3";
        sendclass["data"] = new JSONClass();
        sendclass["data"]["user_id"].AsInt = user_id;
        sendclass["data"]["title"] = "好友留言";
        sendclass["data"]["content"] = content;
        _root.NetProxyInc.send_to_socket_php(sendclass, true);
    }
    public void Php_21_3(EventData e)
    {
        SceneConfig.instance().show_systemTips("发送留言成功");
        // On success the close handler is reused to hide the panel and clear the input.
        on_LeaverMsgClose_click(null);
    }

    //查看队伍信息
    private void on_CheckInfoBtn_click()
    {
        // The flag lets only a reply to this popup's own request open the squad view. Php_18_20
        // clears it, so later 18-20 events are ignored.
        viewOtherSquadListen = true;
        JSONClass _json_root = new JSONClass();
        _json_root["code"] = "18-20";
        _json_root["data"] = new JSONClass();
        //info data
        _json_root["data"]["user_id"] = user_id.ToString ();

        _root.NetProxyInc.send_to_socket_php(_json_root, true);
    }
    bool viewOtherSquadListen;
    void Php_18_20(EventData _v)
    {
        if (!viewOtherSquadListen) return;
        viewOtherSquadListen = false;

        // Builds a separate squad viewer from the reply data and gives it a close callback.
        C_Squad _c = new C_Squad();
        _c.BuildViewOtherSquad();
        _c.ViewOtherModeler.initData(_v.Data as JSONNode);
        _c.ViewOtherModeler.confirm = onVieweOtherSquadClose;
    }
    void onVieweOtherSquadClose()
    { 
    
    }


    /// <summary>
    /// Fills the popup from a user node. It reads headpic and stars, which M_ChatItem.setInfo wrote
    /// into the chat entry's userinfo. Level and strength are shown as their raw strings.
    /// </summary>
    public void setInfo(JSONNode info)
    {
        user_id = info["user_id"].AsInt;
        name = (string)info["nickname"];
        int gender = info["gender"].AsInt;
        //头像
        Viewer.Icon.spriteName = info["headpic"].Value;
        //头像框
        int _rank = info["stars"].AsInt;
        Viewer.IconBg.color = HeroUtil.bgColor(_rank);
        //名字
        Viewer.Name.text = HeroUtil.getUserNameColor(gender) + name;
        //等级
        Viewer.Level.text = (string)info["level"];
        //战力
        Viewer.Power.text= (string)info["strength"];
    }
}
