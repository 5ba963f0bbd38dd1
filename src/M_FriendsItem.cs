/*
 * Drives one row of a friends list. It fills the row's labels from a JSON user record, shows the
 * buttons for the current tab, and turns button clicks into socket requests or into messages to
 * the C_FriendsMain controller. init must run first to hook the clicks and subscribe to the
 * Php_14_11 reply event, and Destroy removes that subscription. The click handlers send the user
 * id, name, gender and power id that SetUserInfo stores, so SetUserInfo must come before any
 * click. SendThis marks a send so that only the row that sent it reacts to the shared reply.
 */
using SimpleJSON;
using UnityEngine;

public class M_FriendsItem : ModelBase
{
    //视图层
    public V_FriendsItem Viewer;
    //控制层
    public C_FriendsItem Controler;

    private int index;  //UI对应的索引

    private int TabState;       // 第几个tab中的，对应按钮的状态

    private string UserId;

    private string UserName;

    private string UserGender;

    private int PowerId;

    private int DaysNum;

    private int onLine;

    private bool SendThis;

    private bool canSend = true;

    /// <summary>
    /// 绑定按钮事件
    /// </summary>
    public void init() {
        Viewer.GreenBtn.onClick.Add(new EventDelegate(this, "on_GreenBtn_click", new EventData(this, null)));
        Viewer.BlueBtn.onClick.Add(new EventDelegate(this, "on_BlueBtn_click", new EventData(this, null)));
        Viewer.MoreFriend.onClick.Add(new EventDelegate(this, "on_More_click", new EventData(this, null)));
        Viewer.OtherBtn.onClick.Add(new EventDelegate(this, "on_Other_click", new EventData(this, null)));
        // Every row registers for this same event, which is why Php_14_11 checks SendThis before
        // acting.
        EventCenter.instance().asyn_add(this, "Php_14_11");
    }

    public void sendPower() {
        JSONNode data = new JSONClass();
        data["code"] = "14-11";
        data["data"] = new JSONClass();
        data["data"]["friend_user_id"] = UserId;
        _root.NetProxyInc.send_to_socket_php(data, true);
    }

    public void getPower() {
        JSONNode data = new JSONClass();
        data["code"] = "14-12";
        data["data"] = new JSONClass();
        // Appending string.Empty turns the int id into a string, so 42 becomes "42".
        data["data"]["user_endurance_id"] = PowerId + string.Empty;
        _root.NetProxyInc.send_to_socket_php(data, true);
    }

    public void sendState(bool sendState)
    {
        // Only false changes the sprites. Passing true allows sending again but does not restore
        // the colours.
        canSend = sendState;
        if (!canSend)
        {
            Viewer.BlueSprite.color = Color.blue;
            Viewer.BlueBtnSprite.color = Color.blue;
        }
    }

    /// <summary>
    /// 赠送体力的发送取消
    /// </summary>
    /// <param name="e"></param>
    public void Php_14_11(EventData e) {
        // The reply reaches every subscribed row. SendThis is true only on the row whose blue
        // button called sendPower, so only that row recolours and shows the tip. Clearing the flag
        // stops a later reply from repeating it.
        if (SendThis)
        {
            SendThis = false;
            Viewer.BlueBtnSprite.color = Color.blue;
            Viewer.BlueSprite.color = Color.blue;
            SceneConfig.instance().show_systemTips("成功赠送1点体力！");
        }
    }

    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="info"></param>
    /// <param name="mIndex"></param>
    public void SetUserInfo(JSONNode info, int mIndex,int state) {
        index = mIndex;
        TabState = state;
        @JSONNode mInfo = info;
        Viewer.Power.text = mInfo["strength"];
        Viewer.Level.text = mInfo["level"];
        Viewer.Name.text = mInfo["nickname"];
        // Any gender value other than "0", including a missing one, takes the second colour.
        if (mInfo["gender"] + string.Empty == "0")
        {
            Viewer.Name.color = new Color(1.0f / 255.0f, 211.0f / 255.0f, 235.0f / 255.0f, 255.0f / 255.0f);
        }
        else
        {
            Viewer.Name.color = new Color(219.0f / 255.0f, 79.0f / 255.0f, 224.0f / 255.0f, 255.0f / 255.0f);
        }
        // The label is cleared first because only tabs 2 and 0 write it below, so on the other
        // tabs it stays empty.
        Viewer.State.text = string.Empty;
        SetButton(TabState);
        UserId = info["user_id"] + string.Empty;
        UserName = info["nickname"] + string.Empty;
        UserGender = info["gender"] + string.Empty;
        // Tab 2 rows carry an id, which getPower sends later, and a passTime in seconds, which is
        // shown as elapsed days.
        if (info["id"] != null && state == 2)
        {
            PowerId = info["id"].AsInt;
            formatTime(info["passTime"].AsInt);
        }
        if (state == 0) {
            // judgeState handles socketid 0 or 1, and any other value leaves the state label
            // empty.
            onLine = info["socketid"].AsInt;
            judgeState(onLine);
        }
    }

    public void setMore(int mIndex) {
        index = mIndex;
        SetMoreBtn();
    }

    /// <summary>
    ///  四个按钮
    /// </summary>
    /// <param name="e"></param>
    public void on_GreenBtn_click(EventData e) {
        JSONNode data = new JSONClass();
        // Tabs 0, 1 and 3 all open the same alert panel and differ only in the Tab tag and the
        // fields sent with it. Tab 2 does nothing here.
        if (TabState == 0)
        {
            //友情选择面板，发送消息或者赠送体力
            data["UserId"] = UserId;
            data["Tab"] = "Friends";
            data["UserName"] = UserName;
            data["UserGender"] = UserGender;
            _root.MVCManagerInc.send("C_FriendsMain", "Tab_Alert_panel", data);
        }
        if (TabState == 1)
        {
            //邀请加好友
            //发送邀请信息
            data["UserId"] = UserId;
            data["Tab"] = "Recommend";
            data["UserGender"] = UserGender;
            _root.MVCManagerInc.send("C_FriendsMain", "Tab_Alert_panel", data);
        }
        if (TabState == 3)
        {
            //解除黑名单
            data["UserId"] = UserId;
            data["Tab"] = "Black";
            data["UserGender"] = UserGender;
            _root.MVCManagerInc.send("C_FriendsMain", "Tab_Alert_panel", data);
        }
    }

    /// <summary>
    /// 只有好友有的按钮，赠送体力
    /// </summary>
    /// <param name="e"></param>
    public void on_BlueBtn_click(EventData e) {
        if (TabState == 0 && canSend)
        {
            //赠送体力，修改按钮，由原来的绿到蓝
            sendPower();
            // The flag is set after sending so that the reply handler knows this row started the
            // request.
            SendThis = true;
        }
    }

    /// <summary>
    /// 获赠体力
    /// </summary>
    public void on_Other_click() {
        getPower();
    }

    /// <summary>
    /// 查看更多点击
    /// </summary>
    /// <param name="e"></param>
    public void on_More_click(EventData e) {
        _root.MVCManagerInc.send("C_FriendsMain", "More_Friend", null);
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="State"></param>
    public void SetButton(int State) {
        // Buttons are only switched on, never off, so a reused row keeps any button an earlier
        // state activated.
        if (State == 0)
        {
            Viewer.GreenBtnLabel.text = "交流";
            Viewer.GreenBtn.gameObject.SetActive(true);
            Viewer.BlueBtn.gameObject.SetActive(true);
        }
        if (State == 1)
        {
            Viewer.GreenBtnLabel.text = "邀请";
            Viewer.GreenBtn.gameObject.SetActive(true);
        }
        if (State == 2)
        {
            Viewer.OtherBtn.gameObject.SetActive(true);
        }
        if (State == 3)
        {
            Viewer.GreenBtnLabel.text = "解除";
            Viewer.GreenBtn.gameObject.SetActive(true);
        }
    }

    public void SetMoreBtn() {
        // Turns the row into the "more" entry by hiding the user details and showing only the more
        // button.
        Viewer.UserInfo.gameObject.SetActive(false);
        Viewer.MoreFriend.gameObject.SetActive(true);
    }

    public void formatTime(int Seconds) {
        // Integer division truncates to whole days. For example, 100000 seconds is 27 hours, so
        // DaysNum is 1 and the label reads "昨天". Below -86399 the count goes negative, no branch
        // matches, and the label is shown with empty text.
        DaysNum = Seconds / 3600 / 24;
        Viewer.State.color = Color.green;
        if (DaysNum == 0)
        {
            Viewer.State.text = "今天";
        }
        else if (DaysNum == 1) {
            Viewer.State.text = "昨天";
        }
        else if (DaysNum == 2)
        {
            Viewer.State.text = "前天";
        }
        else if (DaysNum >= 3) {
            Viewer.State.text = "三天前";
        }
        Viewer.State.gameObject.SetActive(true);
    }

    public void judgeState(int state) {
        if (state == 0)
        {
            Viewer.State.color = Color.gray;            
            Viewer.State.text = "离线";
        }
        if (state == 1)
        {
            Viewer.State.color = Color.green;
            Viewer.State.text = "在线";
        }
    }

    public void Destroy() {
        // Undoes the subscription made in init, so it belongs wherever the row is discarded.
        EventCenter.instance().remove(this, "Php_14_11");
    }
}
