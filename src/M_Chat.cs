/*
 * Model for the chat window, with three chat tabs (world, private, team) and tab index 3 treated
 * as feedback. init binds buttons, subscribes to server events and asks for history with code
 * 15-1. Php_15_1 fills one array per tab, and socket pushes in Socket_15_2 append to them, keeping
 * 30 per tab. setChatList rebuilds the rows of the current tab by destroying the old C_ChatItem
 * controllers and stacking new ones downward. The feedback tab uses HTTP: sub-tab 0 submits a
 * report, other sub-tabs list past reports, and http_response tells the two apart by
 * feedCurrentTab.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_Chat : ModelBase {
	public V_Chat Viewer;
	public C_Chat Controler;

    /// <summary>
    /// Index of the shown tab. Values 0 to 2 select a chatList entry, and setTab treats 3 as the
    /// feedback tab.
    /// </summary>
    private int currentTab;
    /// <summary>
    /// Chat history for each tab, indexed like tabTypeStr. Php_15_1 replaces it and Socket_15_2
    /// appends to it.
    /// </summary>
    private SimpleJSON.JSONArray[] chatList;
    /// <summary>
    /// Server type strings. Their position is the tab index, used both to route pushed messages and
    /// as the type sent with a new message.
    /// </summary>
    private string[] tabTypeStr = new string[] { "world", "private", "team" };
    private List<C_ChatItem> controlList;
    /// <summary>
    /// Tab requested from outside through setTabTemp; -1 means none is pending. Php_15_1 switches
    /// to it once history arrives, and a manual tab click resets it.
    /// </summary>
    private int tabTemp = -1;//点击进定向界面
    /// <summary>
    /// Selected feedback sub-tab. 0 is the submit form, and any other value loads the report list.
    /// </summary>
    private int feedCurrentTab;
    /// <summary>
    /// Index into feedTypeStr for the chosen feedback category; it starts at 0.
    /// </summary>
    private int feedType;
    private string[] feedTypeStr;
    /// <summary>
    /// Feedback row objects now on screen. setFeedItems destroys and clears them on each rebuild.
    /// </summary>
    private List<Transform> feedItemList = new List<Transform>();

	public void init()
	{
        currentTab = 0;
        feedCurrentTab = 0;
        // One slot per chat tab. The slots stay null until Php_15_1 fills them.
        chatList = new SimpleJSON.JSONArray[3];
        for (int i = 0; i < Viewer.TabBtns.Length; i++)
        {
            // Each button carries its own index in EventData, and on_TabBtn_click reads it back
            // from e.Data.
            Viewer.TabBtns[i].onClick.Add(new EventDelegate(this, "on_TabBtn_click", new EventData(this, null, i)));
        }
        for (int i = 0; i < Viewer.FeedTabBtn.Length; i++)
        {
            Viewer.FeedTabBtn[i].onClick.Add(new EventDelegate(this, "on_FeedTab_click", new EventData(this, null, i)));
        }
        for (int i = 0; i < Viewer.FeedTypeBtn.Length; i++)
        {
            Viewer.FeedTypeBtn[i].onClick.Add(new EventDelegate(this, "on_FeedTypeBtn_click", new EventData(this, null, i)));
        }
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this,null)));
        Viewer.SendBtn.onClick.Add(new EventDelegate(this, "on_SendBtn_click", new EventData(this, null)));
        // The feedback send button goes straight to the HTTP request, using the current input and
        // the chosen type.
        Viewer.FeedSend.onClick.Add(new EventDelegate(this, "http_request_add", new EventData(this, null)));
        Viewer.FeedCloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        Viewer.FeedSuccessClose.onClick.Add(new EventDelegate(this, "on_feedsuccessClose_click", new EventData(this, null)));
        Viewer.FeedSuccessConfirm.onClick.Add(new EventDelegate(this, "on_feedsuccessClose_click", new EventData(this, null)));

        EventCenter.instance().asyn_add(this, "Php_15_1");
        EventCenter.instance().asyn_add(this, "Php_15_2");
        EventCenter.instance().asyn_add(this, "Socket_15_2");
        EventCenter.instance().add(this, "http_response");
        controlList = new List<C_ChatItem>();
        // History is requested only after the handlers are registered, so the 15-1 reply reaches
        // Php_15_1.
        get_chat_list();


        // Order matters here: feedType indexes this array by the position of the chosen type
        // button.
        feedTypeStr = new string[] { "ask","bug","complaint","advice"};
	}
    /// <summary>
    /// Unsubscribes the same four events that init registered. C_Chat.Destroy calls this before its
    /// base teardown.
    /// </summary>
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_15_1");
        EventCenter.instance().remove(this, "Php_15_2");
        EventCenter.instance().remove(this, "Socket_15_2");
        EventCenter.instance().remove(this, "http_response");
    }

    void get_chat_list()
    {
        // Request with code 15-1 and empty data. The reply is handled by Php_15_1.
        JSONClass sendclass = new JSONClass();
        sendclass["code"] = "15-1";
        sendclass["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(sendclass, true);
    }
    /// <summary>
    /// 聊天 返回
    /// </summary>
    /// <param name="_v"></param>
    public void Php_15_1(EventData e)
    {
        // Each list is read with as JSONArray, so a field that is not an array leaves its slot
        // null.
        JSONNode content = (e.Data as JSONNode)["content"];
        chatList[0] = content["worldlist"] as JSONArray;
        chatList[1] = content["privatelist"] as JSONArray;
        chatList[2] = content["teamlist"] as JSONArray;
        // A pending tab from setTabTemp takes priority over the current tab. setTab also rebuilds
        // the list, so only one of the two paths runs.
        if (tabTemp != -1)
        {
            setTab(tabTemp);
        }
        else
        {
            setChatList();
        }
    }
    public void Php_15_2(EventData e)
    {
        // The server accepted the sent message, so the input box is cleared.
        Viewer.SendMsg.value = string.Empty;
    }
    //socket发送
    public void Socket_15_2(EventData e)
    {
        // Pushed content is an array. Each entry goes to the tab whose type string matches its
        // type.
        JSONArray chatarra = (e.Data as JSONNode)["content"] as JSONArray;
        int leng = chatarra.Count;
        JSONNode info;
        string type;
        for (int i = 0; i < leng; i++)
        {
            info = chatarra[i];
            type = info["type"];
            for (int j = 0; j < 3; j++)
            {
                if (type == tabTypeStr[j])
                {
                    chatList[j].Add(info);
                    // Keeps at most 30 entries per tab by dropping index 0 after an add. For
                    // example, the 31st message pushes out the oldest.
                    if (chatList[j].Count > 30)
                    {
                        chatList[j].Remove(0);
                    }
                }
            }
        }
        // Only the current tab is redrawn, even when the new messages went to other tabs.
        setChatList();
    }
    public void on_SendBtn_click(EventData e)
    {
        // Players below level 10 get a tip, and nothing is sent.
        if (_root.UserInfo["level"].AsInt < 10)
        {
            SceneConfig.instance().show_systemTips("等级达到10级才可聊天");
            return;
        }
        JSONClass sendclass = new JSONClass();
        sendclass["code"] = "15-2";
        sendclass["data"] = new JSONClass();
        // The message goes to the channel of the shown tab. SendName is sent as the nickname
        // field, which setTabTemp fills for private chat.
        sendclass["data"]["type"] = tabTypeStr[currentTab];
        sendclass["data"]["nickname"] = Viewer.SendName.value;
        sendclass["data"]["content"] = Viewer.SendMsg.value;

        _root.NetProxyInc.send_to_socket_php(sendclass, true);
    }

    void clearControlList()
    {
        int leng = controlList.Count;
        C_ChatItem tempControl;
        for (int i = 0; i < leng; i++)
        {
            tempControl = controlList[i];
            tempControl.Destroy();
        }
        controlList.Clear();
    }
    void setChatList()
    {
        clearControlList();
        // When the feedback tab (3) is shown there is no chat array, so the method only clears the
        // rows.
        if (currentTab >= chatList.Length)
        {
            return;
        }
        JSONArray currentChatArra = chatList[currentTab];
        int leng = currentChatArra.Count;
        // A message is the player's own when its user_id equals the logged-in id. Own messages use
        // the right-side template.
        int selfId = _root.UserInfo["id"].AsInt;

        JSONNode item;
        Transform itemAsset;
        Transform parentMc = Viewer.Scrollview.transform;
        C_ChatItem itemControler;
        bool isUser;
        // Rows stack downward from y = 280, and each row's height from setInfo is subtracted.
        // Heights 130 then 150 put the first three rows at 280, 150 and 0.
        int _offset_y = 280;

        for (int i=0;i<leng;i++)
        {
            item = currentChatArra[i];
            isUser = item["user_id"].AsInt == selfId;
            if (isUser)
            {
                itemAsset = UnityEngine.Object.Instantiate(Viewer.ChatItemRight) as Transform;
            }
            else
            {
                itemAsset = UnityEngine.Object.Instantiate(Viewer.ChatItemLeft) as Transform;
            }

            itemAsset.parent = parentMc;
            itemAsset.localPosition = new Vector3(0, _offset_y, 0);
            itemAsset.localScale = Vector3.one;

            itemControler = new C_ChatItem();
            // The row's model is parented under this model's transform, while its view stays under
            // the scroll view.
            itemControler.Build(itemAsset.gameObject, base.transform);

            // Index i is stored in the row so an icon click can find this entry again through
            // iconClick.
            _offset_y -= itemControler.Modeler.setInfo(item,isUser,i);

            controlList.Add(itemControler);
        }

        // Called after all rows are placed, so the scroll view is reset against the rebuilt
        // content.
        Viewer.Scrollview.ResetPosition();
    }
    /// <summary>
    /// Reached from M_ChatItem through MVCManager send. It opens the info popup with the clicked
    /// entry's userinfo, to which M_ChatItem.setInfo has already added headpic and stars.
    /// </summary>
    public void iconClick(int index)
    {
        C_IconInfo mCIconInfo = new C_IconInfo();
        _root.MVCManagerInc.add_control("C_IconInfo", mCIconInfo);
        mCIconInfo.Modeler.setInfo(chatList[currentTab][index]["userinfo"]);
    }
	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control ("C_Chat");

	}

    public void on_TabBtn_click(EventData e)
    {
        // A manual tab choice cancels any pending setTabTemp request. A click on the tab already
        // shown does nothing.
        tabTemp = -1;
        int selectTab = (int)e.Data;
        if (selectTab != currentTab)
        {
            setTab(selectTab);
        }
    }

    /// <summary>
    /// Used by the info popup to open private chat. It stores the tab and fills SendName. With
    /// hadCreate true it switches now; otherwise Php_15_1 switches once history arrives.
    /// </summary>
    public void setTabTemp(int tab, string privatechatName = "", bool hadCreate = false)
    {
        tabTemp = tab;
        Viewer.SendName.value = privatechatName;
        if (hadCreate)
        {
            setTab(tabTemp);
        }
    }

    void setTab(int selectTab)
    {
       
        // Swaps the look of the old and new tab: the old one takes the new one's sprite and label
        // effect, and the new one gets the old styles. The selected style therefore moves with the
        // selection. The local tabTemp hides the field of the same name.
        UILabel.Effect tabTemp = Viewer.TabLabels[currentTab].effectStyle;
        string tabSpriteNameTemp = Viewer.TabSprites[currentTab].spriteName;
        Viewer.TabSprites[currentTab].spriteName = Viewer.TabSprites[selectTab].spriteName;
        Viewer.TabLabels[currentTab].effectStyle = Viewer.TabLabels[selectTab].effectStyle;

        Viewer.TabObjs[currentTab].SetActive(false);
        currentTab = selectTab;
        Viewer.TabSprites[currentTab].spriteName = tabSpriteNameTemp;
        Viewer.TabLabels[currentTab].effectStyle = tabTemp;
        Viewer.TabObjs[currentTab].SetActive(true);
        // Tab 3 is feedback: the chat rows are removed, the send bar is hidden and the submit form
        // sub-tab opens.
        if (currentTab == 3)
        {
            clearControlList();
            Viewer.SendObj.SetActive(false);
            setFeedTab(0);
        }
        else
        {
            setChatList();
            Viewer.SendObj.SetActive(true);
        }
    }

    /**--------------------
            * 反馈
             ----------------**/
    public void on_FeedTab_click(EventData e)
    {
        int selectTab = (int)e.Data;
        if (selectTab != feedCurrentTab)
        {
            setFeedTab(selectTab);
        }
    }

    void setFeedTab(int selectTab)
    {
        // Works like the swap in setTab but with label colour: the highlight colour moves from the
        // old sub-tab to the new one.
        Color tempColor = Viewer.FeedTabLabel[feedCurrentTab].color ;

        Viewer.FeedTabObjs[feedCurrentTab].SetActive(false);
        Viewer.FeedTabLabel[feedCurrentTab].color = Viewer.FeedTabLabel[selectTab].color;

        feedCurrentTab = selectTab;
        Viewer.FeedTabObjs[feedCurrentTab].SetActive(true);
        Viewer.FeedTabLabel[feedCurrentTab].color = tempColor;

        // Sub-tab 0 is the submit form. Any other sub-tab moves FeedTab and asks the server for
        // the report list.
        if (selectTab == 0)
        {
            Viewer.FeedTab.localPosition = new Vector3(-195, 190, 0);
        }
        else
        {
            Viewer.FeedTab.localPosition = new Vector3(-50, 190, 0);
            http_request_list();
        }
    }
    public void on_FeedTypeBtn_click(EventData e)
    {
        int selectTab = (int)e.Data;
        if (selectTab != feedType)
        {
            // Radio-style choice: the old type's sprite becomes radio_n and the new one's becomes
            // radio_s.
            Viewer.FeedType[feedType].spriteName = "radio_n";
            feedType = selectTab;
            Viewer.FeedType[feedType].spriteName = "radio_s";
        }
    }
    void http_request_list()
    {
        
        // The code parameter comes from NetDataPack. The reply is handled in http_response, which
        // init registered.
        string http_url = (string)_root.Config["MainServerURL"] + "feedback/list?code=" + _root.NetDataPackInc.main_server_feedback_list();
        _root.NetProxyInc.http_request(http_url);
    }
    public void http_request_add(EventData e)
    {
        string contentstr = Viewer.InputContent.value;
        string http_url = (string)_root.Config["MainServerURL"] + "feedback/create?code=" + _root.NetDataPackInc.main_server_feedback_creat(contentstr,feedTypeStr[feedType]);
        _root.NetProxyInc.http_request(http_url);
    }

    public void http_response(EventData _ED)
    {
        // This local _root hides the inherited _root, so the error branch reaches the inherited
        // one through this._root.
        JSONNode _root = JSONNode.Parse(_ED.Data as string);
        int code = _root["code"].AsInt;
        if (code == 0)
        {
            // A success reply is handled according to the open feedback sub-tab. The form shows
            // the success panel and clears the input, and a list sub-tab renders feedbacklist.
            if (feedCurrentTab == 0)
            {
                Viewer.FeedSuccessObj.SetActive(true);
                Viewer.InputContent.value = string.Empty;
            }
            else
            {
                setFeedItems(_root["content"]["feedbacklist"] as JSONArray);
            }
        }
        else
        {
            // A non-zero code is shown as a tip, with its text looked up by that code.
            SceneConfig.instance().show_systemTips(this._root.getLanguageByCode(code));
        }
    }
    public void on_feedsuccessClose_click(EventData e)
    {
        Viewer.FeedSuccessObj.SetActive(false);
    }

    /// <summary>
    /// Each feedback entry makes two rows: the player's report under their nickname, then the GM
    /// reply. The fixed default text is used when the reply is null or empty. Rows stack downward
    /// from y 0 by each returned height, so a row of 80 puts the next one at -80.
    /// </summary>
    void setFeedItems(JSONArray feedlist)
    {
        int leng = feedlist.Count;
        string username = (string)_root.UserInfo["nickname"];
        string gmname = "游戏客服GM";
        string gmContent = "亲爱的玩家您好，关于您的问题已经为您进行上报，会尽快处理的，祝您游戏愉快！";

        string _gm_content;

        int total_offset = 0;
        Transform parentMc = Viewer.FeedScrollview.transform;
        // Old rows are destroyed first, so repeated loads do not pile up duplicates.
        for (int i = 0; i < feedItemList.Count; i++)
        {
            UnityEngine.Object.Destroy(feedItemList[i].gameObject);
        }
        feedItemList.Clear();
        for (int i = 0; i < leng; i++)
        {
           total_offset -=  createFeedItem(parentMc,total_offset, username, (string)feedlist[i]["content"]);

           _gm_content = (string)feedlist[i]["reply"];
            if (_gm_content == null || _gm_content == string.Empty)
            {
                _gm_content = gmContent;
            }
           total_offset -= createFeedItem(parentMc, total_offset, gmname, _gm_content);
        }
        Viewer.FeedScrollview.ResetPosition();
    }
    /// <summary>
    /// Clones a feedback row at the given y under the scroll view and records it for later removal.
    /// It returns the height from FeedQuestItem.setInfo.
    /// </summary>
    int createFeedItem(Transform parentMc,int _offset_y,string title,string content)
    {
        Transform tempasset = UnityEngine.Object.Instantiate(Viewer.FeedItem) as Transform;
        tempasset.parent = parentMc;
        tempasset.localPosition = new Vector3(0, _offset_y, 0);
        tempasset.localScale = Vector3.one;

        FeedQuestItem item = tempasset.GetComponent("FeedQuestItem") as FeedQuestItem;
        int height = item.setInfo(title, content);
        feedItemList.Add(tempasset);
        return height;
    }
}
