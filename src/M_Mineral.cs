/*
 * Drives the dragon-mine screen. It sends numbered requests (29-1 to 29-11) through
 * _root.NetProxyInc, receives the replies and socket pushes as EventCenter events dispatched by
 * method name, and turns them into a paged list of dragon items, a detail window and countdown
 * labels. init must run after Viewer is assigned, because it wires every control to a method name
 * and then issues the first 29-1 list request. Shared fields carry the state: Tab is the route
 * shown in the list, selecttab the route shown in the window, statu and statu2 the player's
 * standing on each route, and endPosition with nums the five slot positions of the newest list
 * page. Replies 29-1 and 29-10 both run setstate first, so the later layout and window code see
 * current ids, locations and remaining seconds.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 和矿场相关的请求。
/// </summary>
public class M_Mineral:ModelBase {
    /// <summary>
    /// View holding every label, sprite, button and prefab this model touches; it must be set
    /// before init, which attaches click and change handlers to its controls.
    /// </summary>
    public V_Mineral Viewer;
    public C_Mineral Controler;
    /// <summary>
    /// Flying id picked from a dropdown and sent with 29-6; on_chooseBtn_click keeps the previous
    /// value when the label text matches none of its known strings.
    /// </summary>
    int choose_id = 50001;
    /// <summary>
    /// Route shown in the dragon list: 0 for the ordinary route, 2 for the diamond route; only
    /// these two values are assigned, and list requests, slot refreshes and cede/withdraw choices
    /// branch on it.
    /// </summary>
    private int Tab = 0;
    /// <summary>
    /// One-based page of the list; every slot's x coordinate adds (curPage - 1) * 595, so items on
    /// page 3 are shifted right by 1190.
    /// </summary>
    private int curPage=1;
    /// <summary>
    /// Player's standing on the ordinary route as set by setstate: 0 when normalflying is the
    /// string "null", 1 when its flyingstatus is "normal", 2 when it is "help".
    /// </summary>
    private int statu = 0;
    /// <summary>
    /// Same as statu for the diamond route, read from goldflying, where state 1 needs flyingstatus
    /// "gold".
    /// </summary>
    private int statu2 = 0;
    /// <summary>
    /// Route shown in the detail window (0 ordinary, 2 diamond), set by freshWin1 and freshWin2 and
    /// reset to 0 when the window closes.
    /// </summary>
    private int selecttab = 0;
    /// <summary>
    /// Id from the last 29-6 flyinginfo; on_button3_click sends it as the flying_id of the 29-2
    /// battle.
    /// </summary>
    private int fly_id;
    /// <summary>
    /// Flying ids of the player's own dragons, suffix 1 for the ordinary route and 2 for the
    /// diamond route; setstate refreshes them, and cede, button 1 and withdraw requests send them
    /// when the window was opened from the mine button.
    /// </summary>
    private int cur_fly_id1;
    private int cur_fly_id2;
    /// <summary>
    /// Locations of those own dragons; SetwindowInfo and on_grabHelper_click compare them with
    /// cur_location to decide whether the shown slot is the player's own.
    /// </summary>
    private int cur_location1;
    private int cur_location2;
    /// <summary>
    /// Seconds left on each own dragon, decremented once per second by Timer1 and Timer2 and copied
    /// into time1, time2 or time when a window opens.
    /// </summary>
    private int reminedtime1;
    private int reminedtime2;
    /// <summary>
    /// Countdowns for the window's time label, driven by Timer3 (ordinary) and Timer4 (diamond)
    /// after setFlyingInfo seeds them.
    /// </summary>
    private int time1;
    private int time2;

    /// <summary>
    /// Location last announced by the ShowLocation event; Php_29_10 closes the item window when an
    /// ordinary-list entry finishes while this equals cur_location.
    /// </summary>
    private int showLocation;

    /// <summary>
    /// Flying id from the latest socket push or ShowSocketId event; Php_29_10 patches the ordinary
    /// list only when it is at most 50004 and the diamond list only when it is at least 50005.
    /// </summary>
    private int Socket_id;

    /// <summary>
    /// JSON array sent as user_flying_ids with 29-1 requests, filled from the id list.
    /// </summary>
    public SimpleJSON.JSONArray id_temp;
    /// <summary>
    /// Holds the user_flying_id of the latest push, sent as user_flying_ids with 29-10.
    /// </summary>
    private SimpleJSON.JSONArray socket_flying_id;
    private int socket_flying_page = 1;
    private int socket_flying_type = 1;

    public List<int> user_flying_id;
    /// <summary>
    /// Last normalflying and goldflying nodes from 29-1 or 29-10; freshWin1 and freshWin2 pass them
    /// to setFlyingInfo.
    /// </summary>
    public SimpleJSON.JSONNode normal;
    public SimpleJSON.JSONNode gold;
    /// <summary>
    /// List items in display order, parallel to id: every add, removal and clear in this class
    /// touches both at the same index, so dragonList[j] is always the item for id[j].
    /// </summary>
    public List<C_DragonItem> dragonList;
    /// <summary>
    /// Slot position computed for the most recently placed list item.
    /// </summary>
    private Vector3 position = new Vector3(0, 0, 0);

    /// <summary>
    /// Positions of the five slots on the newest list page; (-1, -1, -1) marks a free slot, and a
    /// slot counts as taken when a live item's localPosition equals its entry.
    /// </summary>
    public Vector3[] endPosition = new Vector3[] {   new Vector3(-1, -1, -1),
                                                     new Vector3(-1, -1, -1),
                                                     new Vector3(-1, -1, -1),
                                                     new Vector3(-1, -1, -1),
                                                     new Vector3(-1, -1, -1) };
    /// <summary>
    /// When true, setDragonList appends the reply to the current list instead of clearing it;
    /// on_moreDragon_click sets it and route switches clear it.
    /// </summary>
    public bool temp = false;
    /// <summary>
    /// Marks a pending next-page request so that an empty 29-1 reply shows a tip and steps curPage
    /// back.
    /// </summary>
    public bool IsNot = false;
    /// <summary>
    /// Field 3 of the 29-6 info string; sent as send_user_id in the 29-2 battle and passed to each
    /// helper head item.
    /// </summary>
    public int fight_id;
    /// <summary>
    /// True while the window was opened from the mine button for the player's own dragons; 29-1 and
    /// 29-10 replies then redraw the window, and action buttons use cur_fly_id1/cur_fly_id2 instead
    /// of flying_id.
    /// </summary>
    public bool Dragonswitch = false;
    /// <summary>
    /// True while the window shows a list item opened through the Show event; Php_29_10 refreshes
    /// that window or closes it.
    /// </summary>
    public bool Dragonswitch2 = false;
    /// <summary>
    /// Remaining count from the last 29-6 reply; zero makes the occupy button show a tip instead of
    /// starting a battle.
    /// </summary>
    public int remindeFlyingNum = 0;
    /// <summary>
    /// Running count of list items, raised on each add, lowered on each removal and reset to 0 on
    /// route switches.
    /// </summary>
    public int count_flying = 0;
    /// <summary>
    /// Number of taken slots on the newest page; Php_29_10 picks where a new item goes from it, and
    /// setDragonList sets it to the reply's item count.
    /// </summary>
    public int nums = 0;
    private C_DragonItem item;
    /// <summary>
    /// Helper head items built by sethead; clear destroys them.
    /// </summary>
    public List<C_headItem> helpData;
    private int quality;

    /// <summary>
    /// Ids of the flying-list entries shown in dragonList, matched against incoming entries in
    /// Php_29_10.
    /// </summary>
    public List<int> id;

    /// <summary>
    /// Log row controllers built by setJournal and destroyed by clearjournal.
    /// </summary>
    public List<C_JournalItem> journalitem;
    /// <summary>
    /// Location of the item the window shows, set by SetwindowInfo and sent with 29-3, 29-8 and
    /// 29-9.
    /// </summary>
    private int cur_location;
    /// <summary>
    /// Helper capacity, field 4 of the sg_flying info string for the shown flying id; shown as the
    /// denominator of the helper count.
    /// </summary>
    private int maxHelp;
    /// <summary>
    /// Last sg_flying info string read; a lookup that finds no row leaves the previous string in
    /// place.
    /// </summary>
    private string _info;
    /// <summary>
    /// Countdown for the item window, run by Clock; set from reminedtime1/2 in SetwindowInfo or by
    /// the ShowTime event.
    /// </summary>
    public int time;
    /// <summary>
    /// user_id of the occupier shown in the item window, sent as send_user_id with the 29-9 battle.
    /// </summary>
    private int user_fight_id;
    /// <summary>
    /// Flying id of the item shown in the window; sethead's parameter of the same name hides it
    /// inside that method.
    /// </summary>
    private int flying_id;
    /// <summary>
    /// Helper count of the shown item, set by setdata; on_grabHelper_click opens the grab window
    /// only when it is above 0.
    /// </summary>
    private int help_num = 0;
    /// <summary>
    /// 这个模块的初始化。 
    /// </summary>
    public void init() {
        // Collections are created first because the handlers registered below and the request sent
        // at the end all read them.
        helpData = new List<C_headItem>();
        dragonList = new List<C_DragonItem>();
        id = new List<int>();
        user_flying_id = new List<int>();

        socket_flying_id = new SimpleJSON.JSONArray();
        id_temp = new SimpleJSON.JSONArray();
        journalitem = new List<C_JournalItem>();

        // Each string names a public method of this class that EventCenter calls when that reply
        // or push arrives; the compiler does not check these strings, so renaming a handler means
        // changing its name here and in Destroy.
        EventCenter.instance().asyn_add(this, "Php_29_1");
        EventCenter.instance().asyn_add(this, "Socket_29_1");
        EventCenter.instance().asyn_add(this, "Php_29_2");
        EventCenter.instance().asyn_add(this, "Php_29_3");
        EventCenter.instance().asyn_add(this, "Php_29_4");
        EventCenter.instance().asyn_add(this, "Php_29_5");
        EventCenter.instance().asyn_add(this, "Php_29_6");
        EventCenter.instance().asyn_add(this, "Php_29_7");
        EventCenter.instance().asyn_add(this, "Php_29_8");
        EventCenter.instance().asyn_add(this, "Php_29_9");
        EventCenter.instance().asyn_add(this, "Php_29_10");
        EventCenter.instance().asyn_add(this, "Php_29_11");
        EventCenter.instance().asyn_add(this, "Php_11_1");
        EventCenter.instance().asyn_add(this, "Show");
        EventCenter.instance().asyn_add(this, "ShowTime");
        EventCenter.instance().asyn_add(this, "ShowSocketId");
        EventCenter.instance().asyn_add(this, "UserFlyingId");
        EventCenter.instance().asyn_add(this, "ShowLocation");
        EventCenter.instance().asyn_add(this, "Hide");
        // NGUI calls the named method of this object when the control fires; as with the events,
        // the link is by name only.
        Viewer.intruBtn.onClick.Add(new EventDelegate(this, "on_intruBtn_click", new EventData(this, null)));
        Viewer.closeIntru.onClick.Add(new EventDelegate(this, "on_closeIntru_click", new EventData(this, null)));
        Viewer.backBtn.onClick.Add(new EventDelegate(this, "on_backBtn_click", new EventData(this, null)));
        Viewer.mineDragon.onClick.Add(new EventDelegate(this, "on_mineDragon_click", new EventData(this, null)));
        Viewer.ordinaryBtn.onClick.Add(new EventDelegate(this, "on_ordinary_click", new EventData(this, null)));
        Viewer.goldBtn.onClick.Add(new EventDelegate(this, "on_goldBtn_click", new EventData(this, null)));
        Viewer.moreDragon.onClick.Add(new EventDelegate(this, "on_moreDragon_click", new EventData(this, null)));
        Viewer.chooseBtn.onClick.Add(new EventDelegate(this, "on_chooseBtn_click", new EventData(this, null)));
        Viewer.button1.onClick.Add(new EventDelegate(this, "on_button1_click", new EventData(this, null)));
        Viewer.button2.onClick.Add(new EventDelegate(this, "on_button2_click", new EventData(this, null)));
        Viewer.button3.onClick.Add(new EventDelegate(this, "on_button3_click", new EventData(this, null)));
        Viewer.button4.onClick.Add(new EventDelegate(this, "on_button4_click", new EventData(this, null)));
        Viewer.button5.onClick.Add(new EventDelegate(this, "on_button5_click", new EventData(this, null)));
        Viewer.button6.onClick.Add(new EventDelegate(this, "on_button6_click", new EventData(this, null)));
        Viewer.ordinaryFly.onClick.Add(new EventDelegate(this, "on_ordinaryFly_click", new EventData(this, null)));
        Viewer.goldFly.onClick.Add(new EventDelegate(this, "on_goldFly_click", new EventData(this, null)));
        Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_closeBtn_click", new EventData(this, null)));
        Viewer.certainCede.onClick.Add(new EventDelegate(this, "on_certainCede_click", new EventData(this, null)));
        Viewer.cancelCede.onClick.Add(new EventDelegate(this, "on_cancelCede_click", new EventData(this, null)));
        Viewer.closeCede.onClick.Add(new EventDelegate(this, "on_closeCede_click", new EventData(this, null)));
        // Dropdown changes go to changeValue and changeValue2, which copy the picked text and
        // re-request 29-6.
        Viewer.populist.onChange.Add(new EventDelegate(this, "changeValue", new EventData(this, null)));

        Viewer.populist2.onChange.Add(new EventDelegate(this, "changeValue2", new EventData(this, null)));
        Viewer.popuBtn.onClick.Add(new EventDelegate(this, "on_popuBtn_click", new EventData(this, null)));

        Viewer.popu2Btn.onClick.Add(new EventDelegate(this, "on_popu2Btn_click", new EventData(this, null)));

        Viewer.grabHelper.onClick.Add(new EventDelegate(this, "on_grabHelper_click", new EventData(this, null)));
        Viewer.close_help.onClick.Add(new EventDelegate(this, "on_close_help", new EventData(this, null)));

        Viewer.journalBtn.onClick.Add(new EventDelegate(this, "on_journalBtn_click", new EventData(this, null)));
        Viewer.closeJournal.onClick.Add(new EventDelegate(this, "on_closeJournal_click", new EventData(this, null)));
        // Sends the first list request (ordinary route) and fills the header from the cached
        // _root.UserInfo before any reply arrives.
        RequestData();
        setUserInfo(_root.UserInfo);
    }
    /// <summary>
    /// 收到php返回的11-1。
    /// </summary>
    /// <param name="e"></param>
    public void Php_11_1(EventData e) {
        // Handles the user-info reply: stores the module list on _root, redraws the header from
        // the fresh userinfo, then asks the C_UserInfo controller to run checkInvoke.
        SimpleJSON.JSONNode resData = (e.Data as SimpleJSON.JSONNode) ["content"];
        _root.Modules = resData["modules"];
        setUserInfo(resData["userinfo"]);
        _root.MVCManagerInc.send("C_UserInfo", "checkInvoke");
    }
    /// <summary>
    /// 设置用户信息.
    /// </summary>
    /// <param name="UserInfo"></param>
    public void setUserInfo(SimpleJSON.JSONNode UserInfo) {
        // Writes strength, gold and copper as their raw strings and stamina as current/max, where
        // max is element 2 of physicaldata; e.g. physical 30 with physicaldata[2] 120 shows
        // 30/120.
        SimpleJSON.JSONNode data = UserInfo;
        int physical = data["physical"].AsInt;
        float physical_max = data["physicaldata"][2].AsFloat;
        Viewer.fighting.text = (string)data["strength"];
        Viewer.gold.text = (string)data["gold"];
        Viewer.copper.text = (string)data["copper"];
        Viewer.spirit.text = physical + "/" + physical_max;
    }
    public void RequestData() {
        // Copies the ids already listed into id_temp so they travel as user_flying_ids; on the
        // first call from init the list is empty, so an empty array is sent.
        for (int i =0;i<id.Count;i ++) {
            id_temp[i].AsInt = id[i];
        }
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-1";
        jsonData["data"] = new SimpleJSON.JSONClass();
        jsonData["data"]["user_flying_ids"] = id_temp;
        // type 1 asks for the ordinary route; the reply arrives in Php_29_1.
        jsonData["data"]["type"].AsInt=1;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    public void Socket_29_1(EventData e) {
        // Handles a push about one dragon: stores its flying_id in Socket_id and requests 29-10
        // for its user_flying_id, whose reply Php_29_10 uses to patch the list of the matching
        // route.
        Socket_id = 0;
        // Only this method and UserFlyingId fill the array, and each adds one entry after this
        // loop, so it holds at most the id from the latest push.
        for (int i =0;i < socket_flying_id.Count;i++) {
            socket_flying_id.Remove(i);
        }
        socket_flying_id.Add(( e.Data as SimpleJSON.JSONNode ) ["content"]["user_flying_id"]);
        Socket_id = (e.Data as SimpleJSON.JSONNode)["content"]["flying_id"].AsInt;
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-10";
        jsonData["data"] = new SimpleJSON.JSONClass();
        jsonData["data"]["user_flying_ids"] = socket_flying_id;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    /// <summary>
    /// 析构函数
    /// </summary>
    public void Destroy() {
        // Unregisters the reply and push handlers by the same names init used, so EventCenter
        // stops calling them on this object.
        EventCenter.instance().remove(this, "Php_29_1");
        EventCenter.instance().remove(this, "Php_29_6");
        EventCenter.instance().remove(this, "Php_29_2");
        EventCenter.instance().remove(this, "Php_29_3");
        EventCenter.instance().remove(this, "Php_29_4");
        EventCenter.instance().remove(this, "Php_29_5");
        EventCenter.instance().remove(this, "Php_29_7");
        EventCenter.instance().remove(this, "Php_29_8");
        EventCenter.instance().remove(this, "Php_29_9");
        EventCenter.instance().remove(this, "Php_29_10");
        EventCenter.instance().remove(this, "Php_29_11");
        EventCenter.instance().remove(this, "Php_11_1");
        EventCenter.instance().remove(this, "Socket_29_1");
    }
    public void on_popuBtn_click(EventData e) {
        // Restyles the dropdown that NGUI creates as a child named "Drop-down List" under
        // FeiLong_now: moves it, sets its background sprite to 176 by 185, and when it holds
        // exactly two sprites sizes the first to 180 by 156 and hides the second. If the child is
        // missing, FindChild returns null and the next line throws.
        Transform trans1 = Viewer.FeiLong_now.transform.FindChild("Drop-down List");
        trans1.localPosition =new Vector3(-110, -28, 0);
        Transform traans = trans1.FindChild("Sprite");
        UISprite spr = traans.GetComponent("UISprite") as UISprite;
        spr.width = 176;
        spr.height = 185;
        traans.localPosition = new Vector3(17, 41, 0);
        UISprite[] childUIsp = trans1.GetComponentsInChildren<UISprite>();
        if(childUIsp.Length == 2) {
            childUIsp[0].transform.localPosition = new Vector3(16, 13, 0);
            childUIsp[0].width = 180;
            childUIsp[0].height = 156;
            childUIsp[1].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same restyling for the other dropdown with a taller list: background 177 by 218 and inner
    /// sprite 180 by 188, placed one unit further right.
    /// </summary>
    public void on_popu2Btn_click(EventData e) {
        Transform trans1 = Viewer.FeiLong_now.transform.FindChild("Drop-down List");
        trans1.localPosition = new Vector3(-109, -28, 0);
        Transform traans = trans1.FindChild("Sprite");
        UISprite spr = traans.GetComponent("UISprite") as UISprite;
        spr.width = 177;
        spr.height = 218;
        traans.localPosition = new Vector3(17, 41, 0);
        UISprite[] childUIsp = trans1.GetComponentsInChildren<UISprite>();
        if(childUIsp.Length == 2) {
            childUIsp[0].transform.localPosition = new Vector3(16, 13, 0);
            childUIsp[0].width = 180;
            childUIsp[0].height = 188;
            childUIsp[1].gameObject.SetActive(false);
        }
    }
    public void changeValue(EventData e) {
        // Copies the picked option into kind3; on_chooseBtn_click reads kind3 only when the window
        // shows the diamond route (selecttab 2), then the occupy button is shown.
        Viewer.kind3.text = UIPopupList.current.value;
        on_chooseBtn_click();
        Viewer.button3Spr.gameObject.SetActive(true);
    }
    public void changeValue2(EventData e) {
        // Same for kind2, which on_chooseBtn_click reads when the window shows the ordinary route
        // (selecttab 0).
        Viewer.kind2.text = UIPopupList.current.value;
        on_chooseBtn_click();
        Viewer.button3Spr.gameObject.SetActive(true);
    }
    /// <summary>
    /// 玩法介绍btn。
    /// </summary>
    /// <param name="e"></param>
    public void on_intruBtn_click(EventData e) {
        Viewer.explain.SetActive(true);
    }
    /// <summary>
    /// 关闭介绍。
    /// </summary>
    /// <param name="e"></param>
    public void on_closeIntru_click(EventData e) {
        Viewer.explain.SetActive(false);
    }
    /// <summary>
    /// 返回按钮。
    /// </summary>
    /// <param name="e"></param>
    public void on_backBtn_click(EventData e) {
        // Opens the controller described by the Activity entry of MVCConfig.
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
    }
    /// <summary>
    /// 飞龙矿区窗口关闭按钮。
    /// </summary>
    /// <param name="e"></param>
    public void on_closeBtn_click(EventData e) {
        // Closes the window and clears selecttab and both window flags, so later 29-1/29-10
        // replies stop redrawing it and the next mine-button open starts from a clean state.
        Viewer.DragonInfor.SetActive(false);
        selecttab = 0;
        Dragonswitch = false;
        Dragonswitch2 = false;
        Viewer.grid.gameObject.SetActive(true);
    }
    public void on_certainCede_click(EventData e) {
        // With the window opened from the mine button the route comes from selecttab, otherwise
        // from the list's Tab; either way the request carries the player's own dragon id for that
        // route (cur_fly_id1 or cur_fly_id2), not the shown item's flying_id.
        if(Dragonswitch) {
            if(selecttab == 0) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-7";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = cur_fly_id1;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }else if (selecttab == 2) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-7";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = cur_fly_id2;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }
        } else {
            if(Tab == 0) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-7";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = cur_fly_id1;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }else if(Tab == 2) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-7";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = cur_fly_id2;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }

        }
        // The prompt and window close and both flags clear whichever branch ran, without waiting
        // for the 29-7 reply.
        Viewer.promot.SetActive(false);
        Viewer.DragonInfor.SetActive(false);
        Dragonswitch = false;
        Dragonswitch2 = false;
    }
    /// <summary>
    /// 取消让出。
    /// </summary>
    /// <param name="e"></param>
    public void on_cancelCede_click(EventData e) {
        Viewer.promot.SetActive(false);
    }
    /// <summary>
    /// 关闭让出窗口。
    /// </summary>
    /// <param name="e"></param>
    public void on_closeCede_click(EventData e) {
        Viewer.promot.SetActive(false);
    }
    /// <summary>
    /// 飞龙矿区按钮。
    /// </summary>
    /// <param name="e"></param>
    public void on_mineDragon_click(EventData e) {
        // Opens the own-dragon view on the same route as the list; freshWin1/freshWin2 may send a
        // 29-6 request when the player has no dragon on that route.
        if(Tab == 0) {
            freshWin1();
        } else if(Tab == 2) {
            freshWin2();
        }
        Viewer.DragonInfor.SetActive(true);
        // Dragonswitch makes Php_29_1 and Php_29_10 redraw this view and makes the action buttons
        // target the player's own dragons; checkNextNode is then raised through EventCenter.
        Dragonswitch = true;
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }
    /// <summary>
    /// table标签小状态。
    /// </summary>
    /// <param name="i"></param>
    private void setTab(int i) {
        // Dims the button of route i to half gray and restores the other to white; values other
        // than 0 and 2 change neither color.
        UISprite spr1 = Viewer.ordinaryBtn.GetComponent("UISprite") as UISprite;
        UISprite spr2 = Viewer.goldBtn.GetComponent("UISprite") as UISprite;
        if(i == 0) {
            spr1.color = new Color(0.5f, 0.5f, 0.5f);
            spr2.color = new Color(1, 1, 1);
        } else if(i == 2) {
            spr1.color = new Color(1, 1, 1);
            spr2.color = new Color(0.5f, 0.5f, 0.5f);
        }
    }
    /// <summary>
    /// 选择当前展示的航线。
    /// </summary>
    /// <param name="i"></param>
    private void selectTab(int i) {
        // Same highlighting for the window's route buttons ordinaryFly and goldFly.
        UISprite spr1 = Viewer.ordinaryFly.GetComponent("UISprite") as UISprite;
        UISprite spr2 = Viewer.goldFly.GetComponent("UISprite") as UISprite;
        if(i == 0) {
            spr1.color = new Color(0.5f, 0.5f, 0.5f);
            spr2.color = new Color(1, 1, 1);
        } else if(i == 2) {
            spr1.color = new Color(1, 1, 1);
            spr2.color = new Color(0.5f, 0.5f, 0.5f);
        }
    }
    /// <summary>
    /// 向下翻页。
    /// </summary>
    /// <param name="e"></param>
    public void on_moreDragon_click(EventData e) {
        // Requests the next list page: temp makes setDragonList append instead of clearing, and
        // IsNot lets an empty reply undo the page step.
        for(int i = 0; i < id.Count; i++) {
            id_temp[i].AsInt = id[i];
        }
        IsNot = true;
        temp = true;
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-1";
        jsonData["data"] = new SimpleJSON.JSONClass();
        // curPage is raised before sending, so the reply's items are placed one page (595 units)
        // further right.
        curPage++;
        // Type follows the list's route: 1 for Tab 0, 2 for anything else.
        if(Tab ==0) {
            jsonData["data"]["type"].AsInt =1;
        }else {
            jsonData["data"]["type"].AsInt =2;
        }
        jsonData["data"]["user_flying_ids"] = id_temp;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    /// <summary>
    /// 普通航线按钮。
    /// </summary>
    /// <param name="e"></param>
    public void on_ordinary_click(EventData e) {
        // Returns early when the ordinary list is already shown; otherwise resets paging (curPage
        // 1, temp false so the reply replaces the list), frees all five slots and empties both id
        // lists before sending 29-1.
        if(Tab == 0) {
            return;
        }
        temp = false;
        Tab = 0;
        Viewer.shineSprite1.gameObject.SetActive(true);
        Viewer.shineSprite2.gameObject.SetActive(false);
        count_flying = 0;
        curPage = 1;
        for(int i = 0; i < 5; i++) {
            endPosition[i] = new Vector3(-1, -1, -1);
        }
        id.Clear();
        // id_temp is emptied from the end so each Remove(i) targets an index that still exists.
        for(int i = id_temp.Count - 1; i >= 0; i--) {
            id_temp.Remove(i);
        }
        nums = 0;
        for(int i = 0; i < id.Count; i++) {
            id_temp[i].AsInt = id[i];
        }
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-1";
        jsonData["data"] = new SimpleJSON.JSONClass();
        jsonData["data"]["user_flying_ids"] = id_temp;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    public void on_goldBtn_click(EventData e) {
        // Diamond-list counterpart of on_ordinary_click, with type 2 in the request.
        if(Tab == 2) {
            return;
        }
        Tab = 2;
        Viewer.shineSprite2.gameObject.SetActive(true);
        Viewer.shineSprite1.gameObject.SetActive(false);
        count_flying = 0;
        curPage = 1;
        temp = false;
        id.Clear();
        for(int i = id_temp.Count - 1; i >= 0; i--) {
            id_temp.Remove(i);
        }
        for(int i = 0; i < 5; i++) {
            endPosition[i] = new Vector3(-1, -1, -1);
        }
        nums = 0;
        for(int i = 0; i < id.Count; i++) {
            id_temp[i].AsInt = id[i];
        }
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-1";
        jsonData["data"] = new SimpleJSON.JSONClass();
        jsonData["data"]["type"].AsInt =2;
        jsonData["data"]["user_flying_ids"] = id_temp;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    /// <summary>
    /// 选择飞龙。
    /// </summary>
    public void on_chooseBtn_click() {
        // Maps the dropdown text (an NGUI color tag plus a name) to a flying id, tints the label
        // and sends 29-6, whose reply setInfo shows. The ordinary route reads kind2 and covers
        // 50001 to 50004; the diamond route reads kind3 and covers 50005 to 50009. For example
        // selecttab 2 with the green entry picks 50005. Text matching none of the strings keeps
        // the previous choose_id, and any selecttab other than 0 or 2 sends nothing.
        if(selecttab == 0) {
            if(Viewer.kind2.text.Trim() == "[ffffff]飞龙(白)") {
                Viewer.kind2.color = Color.white;
                choose_id = 50001;
            } else if(Viewer.kind2.text.Trim() == "[00ff00]飞龙(绿)") {
                choose_id = 50002;
                Viewer.kind2.color = Color.green;
            } else if(Viewer.kind2.text.Trim() == "[0000ff]飞龙(蓝)") {
                choose_id = 50003;
                Viewer.kind2.color = Color.blue;
            } else if(Viewer.kind2.text.Trim() == "[ff00ff]飞龙(紫)") {
                choose_id = 50004;
                Viewer.kind2.color = new Color(1, 0, 1);
            }
            SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
            jsonData["code"] = "29-6";
            jsonData["data"] = new SimpleJSON.JSONClass();
            jsonData["data"]["flying_id"].AsInt = choose_id;
            _root.NetProxyInc.send_to_socket_php(jsonData, true);
        } else if(selecttab == 2) {
            if(Viewer.kind3.text.Trim() == "[ff0000]飞龙(红)") {
                choose_id = 50009;
                Viewer.kind3.color = Color.red;
            } else if(Viewer.kind3.text.Trim() == "[00ff00]飞龙(绿)") {
                choose_id = 50005;
                Viewer.kind3.color = Color.green;
            } else if(Viewer.kind3.text.Trim() == "[0000ff]飞龙(蓝)") {
                choose_id = 50006;
                Viewer.kind3.color = Color.blue;
            } else if(Viewer.kind3.text.Trim() == "[ff00ff]飞龙(紫)") {
                choose_id = 50007;
                Viewer.kind3.color = new Color(1, 0, 1);
            } else if(Viewer.kind3.text.Trim() == "[ff7a00]飞龙(橙)") {
                choose_id = 50008;
                // Orange tint built from 255, 122, 0 scaled into Unity's 0 to 1 color range.
                Viewer.kind3.color = new Color(255 / 255.0f, 122 / 255.0f, 0 / 255.0f);
            }
            SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
            jsonData["code"] = "29-6";
            jsonData["data"] = new SimpleJSON.JSONClass();
            jsonData["data"]["flying_id"].AsInt = choose_id;
            _root.NetProxyInc.send_to_socket_php(jsonData, true);
        }
    }

    public void on_button1_click(EventData e) {
        // Sends 29-5 for the player's own dragon (cur_fly_id1 or cur_fly_id2 by selecttab) when
        // the window came from the mine button, otherwise for the shown item's flying_id; Php_29_5
        // refreshes the purse.
        if(Dragonswitch) {
            if(selecttab == 0) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-5";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = cur_fly_id1;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            } else if(selecttab == 2) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-5";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = cur_fly_id2;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }
        } else {
            if(selecttab == 0) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-5";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = flying_id;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            } else if(selecttab == 2) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-5";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = flying_id;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }

        }
    }
    public void on_button2_click(EventData e) {
        // Only opens the cede prompt; on_certainCede_click sends the request.
        Viewer.promot.SetActive(true);

    }
    /// <summary>
    /// 占领按钮。
    /// </summary>
    /// <param name="e"></param>
    public void on_button3_click(EventData e) {
        // Occupy: refuses with a tip when the last 29-6 reply reported zero remaining.
        if(remindeFlyingNum == 0) {
            SceneConfig.instance().show_systemTips("当前飞龙数量为0，请选择其它飞龙占领");
        } else {
            // Registers a new C_BattleProxy and hands it a 29-2 battle request, round 1, for
            // fly_id against fight_id, both taken from the last 29-6 reply.
            C_BattleProxy battle_proxy = new C_BattleProxy();
            _root.MVCManagerInc.add_control("C_BattleProxy", battle_proxy);
            SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
            jsonData["code"] = "29-2";
            jsonData["round"].AsInt = 1;
            jsonData["flying_id"].AsInt = fly_id;
            jsonData["send_user_id"].AsInt = fight_id;
            _root.MVCManagerInc.send("C_BattleProxy", "get_data", jsonData);
            // Keeps the window open in own-dragon mode; below, if the window's route differs from
            // the list's, the list is switched to it the same way on_ordinary_click and
            // on_goldBtn_click do.
            Viewer.DragonInfor.SetActive(true);
            Dragonswitch = true;
            if(selecttab == 0) {
                // return ends the method here when the list already shows the window's route,
                // skipping the list reload.
                if(Tab == 0) {
                    return;
                } else {
                    // Empties id and id_temp, resets paging and frees every slot so the 29-1 reply
                    // rebuilds the ordinary list from page 1.
                    id.Clear();
                    for(int i = id_temp.Count - 1; i >= 0; i--) {
                        id_temp.Remove(i);
                    }
                    for(int i = 0; i < id.Count; i++) {
                        id_temp[i].AsInt = id[i];
                    }
                    Viewer.shineSprite2.gameObject.SetActive(false);
                    Viewer.shineSprite1.gameObject.SetActive(true);
                    Tab = 0;
                    count_flying = 0;
                    curPage = 1;
                    temp = false;
                    nums = 0;
                    for(int i = 0; i < 5; i++) {
                        endPosition[i] = new Vector3(-1, -1, -1);
                    }
                    SimpleJSON.JSONNode jsonData1 = new SimpleJSON.JSONClass();
                    jsonData1["code"] = "29-1";
                    jsonData1["data"] = new SimpleJSON.JSONClass();
                    jsonData1["data"]["type"].AsInt = 1;
                    jsonData1["data"]["user_flying_ids"] = id_temp;
                    _root.NetProxyInc.send_to_socket_php(jsonData1, true);
                }
            } else if(selecttab == 2) {
                if(Tab == 2) {
                    return;
                }
                // Same reset for switching the list to the diamond route, requested with type 2.
                id.Clear();
                for(int i = id_temp.Count - 1; i >= 0; i--) {
                    id_temp.Remove(i);
                }
                for(int i = 0; i < id.Count; i++) {
                    id_temp[i].AsInt = id[i];
                }
                Viewer.shineSprite1.gameObject.SetActive(false);
                Viewer.shineSprite2.gameObject.SetActive(true);
                Tab = 2;
                count_flying = 0;
                curPage = 1;
                temp = false;
                nums = 0;
                for(int i = 0; i < 5; i++) {
                    endPosition[i] = new Vector3(-1, -1, -1);
                }
                SimpleJSON.JSONNode jsonData2 = new SimpleJSON.JSONClass();
                jsonData2["code"] = "29-1";
                jsonData2["data"] = new SimpleJSON.JSONClass();
                jsonData2["data"]["type"].AsInt = 2;
                jsonData2["data"]["user_flying_ids"] = id_temp;
                _root.NetProxyInc.send_to_socket_php(jsonData2, true);
            }
        }
    }
    public void on_button4_click(EventData e) {
        // Sends 29-3 for the shown item, identified by flying_id and cur_location from
        // SetwindowInfo; Php_29_3 leaves the reply unused.
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-3";
        jsonData["data"] = new SimpleJSON.JSONClass();
        jsonData["data"]["flying_id"].AsInt = flying_id;
        jsonData["data"]["location"].AsInt = cur_location;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    /// <summary>
    /// 占领者撤离。
    /// </summary>
    /// <param name="e"></param>
    public void on_button5_click(EventData e) {
        // Withdraw: in own-dragon mode the id and location come from the player's dragon on the
        // window's route, otherwise from the shown item; both Tab branches below send the same
        // values.
        if(Dragonswitch) {
            SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
            jsonData["code"] = "29-8";
            jsonData["data"] = new SimpleJSON.JSONClass();
            if(selecttab == 0) {
                jsonData["data"]["flying_id"].AsInt = cur_fly_id1;
                jsonData["data"]["location"].AsInt = cur_location1;
            }else if (selecttab == 2) {
                jsonData["data"]["flying_id"].AsInt = cur_fly_id2;
                jsonData["data"]["location"].AsInt = cur_location2;
            }
            _root.NetProxyInc.send_to_socket_php(jsonData, true);
        } else {
            if(Tab == 0) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-8";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = flying_id;
                jsonData["data"]["location"].AsInt = cur_location;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            } else if(Tab == 2) {
                SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
                jsonData["code"] = "29-8";
                jsonData["data"] = new SimpleJSON.JSONClass();
                jsonData["data"]["flying_id"].AsInt = flying_id;
                jsonData["data"]["location"].AsInt = cur_location;
                _root.NetProxyInc.send_to_socket_php(jsonData, true);
            }
        }
        // Hides the grab and detail windows right after sending, without waiting for the 29-8
        // reply.
        Viewer.grabWin.SetActive(false);
        Viewer.DragonInfor.SetActive(false);
    }
    /// <summary>
    /// 去战斗(抢夺守护者战斗)
    /// </summary>
    public void on_button6_click(EventData e) {
        // Fights the shown occupier: registers a fresh C_BattleProxy and passes it a 29-9 request
        // with the shown flying_id, cur_location and the user_fight_id recorded by setdata, then
        // closes the window.
        C_BattleProxy battle_proxy1 = new C_BattleProxy();
        _root.MVCManagerInc.add_control("C_BattleProxy", battle_proxy1);
        SimpleJSON.JSONNode jsonData1 = new SimpleJSON.JSONClass();
        jsonData1["code"] = "29-9";
        jsonData1["round"].AsInt = 1;
        jsonData1["flying_id"].AsInt = flying_id;
        jsonData1["location"].AsInt = cur_location;
        jsonData1["send_user_id"].AsInt = user_fight_id;
        _root.MVCManagerInc.send("C_BattleProxy", "get_data", jsonData1);
        Viewer.DragonInfor.SetActive(false);
    }
    /// <summary>
    /// 查看守护者并询问抢夺守护者。
    /// </summary>
    /// <param name="e"></param>
    public void on_grabHelper_click(EventData e) {
        // Decides whether the grab-helpers window may open for the list's route: the player must
        // occupy a dragon there (statu or statu2 equal to 1), the shown location must not be the
        // player's own, and setdata must have found at least one helper; each failed check shows
        // its own tip, and states 0 and 2 give the same one.
        if(Tab == 0) {
            if(statu == 0) {
                SceneConfig.instance().show_systemTips("您还没有占领飞龙无法抢夺守护者");
            } else if(statu == 1) {
                if(cur_location == cur_location1) {
                    SceneConfig.instance().show_systemTips("您是飞龙的占领者，不能抢夺");
                } else {
                    if(help_num > 0) {  
                        Viewer.grabWin.SetActive(true);
                    } else {
                        SceneConfig.instance().show_systemTips("该资源没有守护军，还不能抢夺");
                    }
                    
                }
            } else if(statu == 2) {
                SceneConfig.instance().show_systemTips("您还没有占领飞龙无法抢夺守护者");
            }
        } else if(Tab == 2) {
            if(statu2 == 0) {
                SceneConfig.instance().show_systemTips("您还没有占领飞龙无法抢夺守护者");
            } else if(statu2 == 1) {
                if(cur_location == cur_location2) {
                    SceneConfig.instance().show_systemTips("您是飞龙的占领者，不能抢夺");
                } else {
                    if(help_num > 0) {
                        Viewer.grabWin.SetActive(true);
                    } else {
                        SceneConfig.instance().show_systemTips("该资源没有守护军，还不能抢夺");
                    }
                }
            } else if(statu2 == 2) {
                SceneConfig.instance().show_systemTips("您还没有占领飞龙无法抢夺守护者");
            }
        }
    }
    /// <summary>
    /// 关闭抢夺守护者窗口。
    /// </summary>
    /// <param name="e"></param>
    public void on_close_help(EventData e) {
        Viewer.grabWin.SetActive(false);
    }
    /// <summary>
    /// 飞龙日志按钮。
    /// </summary>
    /// <param name="e"></param>
    public void on_journalBtn_click(EventData e) {
        // Requests the log with an empty data string; Php_29_11 filters and shows the result.
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-11";
        jsonData["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    /// <summary>
    /// 关闭飞龙日志窗口
    /// </summary>
    /// <param name="e"></param>
    public void on_closeJournal_click(EventData e) {
        Viewer.journal.SetActive(false);
    }
    /// <summary>
    /// 打开普通航线
    /// </summary>
    /// <param name="e"></param>
    public void on_ordinaryFly_click(EventData e) {
        // Ignores the click when the window already shows the ordinary route.
        if(selecttab == 0) {
            return;
        }
        freshWin1();
    }
    /// <summary>
    /// 更新界面1
    /// </summary>
    public void freshWin1() {
        // Redraws the window for the ordinary route: hides every action button, clears the text
        // fields and stops the Clock, Timer3 and Timer4 countdowns, then builds one of three
        // layouts from statu.
        selecttab = 0;
        Viewer.normalSprite.spriteName = "bt_006";
        Viewer.goldSprite.spriteName = "bt_007";
        // goldNum starts at 10 here; setFlyingInfo raises it to 20 when the dragon has been
        // extended.
        Viewer.goldNum.text = 10 + "";
        Viewer.kind2.text = "飞龙(白)";
        Viewer.kindlabel.text = "普通航线";
        Viewer.desInstru.gameObject.SetActive(false);
        Viewer.goldSprite.gameObject.SetActive(true);
        Viewer.button1Spr.gameObject.SetActive(false);
        Viewer.button2Spr.gameObject.SetActive(false);
        Viewer.button3Spr.gameObject.SetActive(false);
        Viewer.button4Spr.gameObject.SetActive(false);
        Viewer.button5Spr.gameObject.SetActive(false);
        Viewer.button6Spr.gameObject.SetActive(false);
        Viewer.button6Spr.transform.localPosition = new Vector3(-91, -286, 0f);
        Viewer.grabHelper.gameObject.SetActive(false);
        Viewer.reminedNum.gameObject.SetActive(false);
        Viewer.time.text = string.Empty;
        Viewer.extend.text = string.Empty;
        Viewer.production.text = string.Empty;
        Viewer.profit.text = string.Empty;
        Viewer.profit_time.text = string.Empty;
        Viewer.owner.SetActive(false);
        Viewer.assit.SetActive(false);
        Viewer.des.SetActive(false);
        Viewer.chooseSpr.gameObject.SetActive(false);
        Viewer.label.gameObject.SetActive(false);
        CancelInvoke("Clock");
        CancelInvoke("Timer3");
        CancelInvoke("Timer4");
        Viewer.time.text = string.Empty;
        // statu 0 (no dragon): show the selector and the occupy button, and request 29-6 for 50001
        // so setInfo fills in the details of the default choice.
        if(statu == 0) {
            Viewer.title.text = "选择飞龙:";
            Viewer.kind1Spr.gameObject.SetActive(true);
            Viewer.kind2Spr.gameObject.SetActive(false);
            Viewer.kind3Spr.gameObject.SetActive(false);
            Viewer.des.SetActive(true);
            Viewer.button3Spr.gameObject.SetActive(true);
            SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
            jsonData["code"] = "29-6";
            jsonData["data"] = new SimpleJSON.JSONClass();
            jsonData["data"]["flying_id"].AsInt = 50001;
            _root.NetProxyInc.send_to_socket_php(jsonData, true);
        } else if(statu == 1) {
            Viewer.button1Spr.gameObject.SetActive(true);
            Viewer.button2Spr.gameObject.SetActive(true);
            Viewer.title.text = "当前飞龙:";
            Viewer.kind2Spr.gameObject.SetActive(true);
            Viewer.kind1Spr.gameObject.SetActive(false);
            Viewer.kind3Spr.gameObject.SetActive(false);
            // Looks up the row for this id in the local SQLite table sg_flying and prefixes its
            // name with an NGUI color tag chosen by quality 1 to 6; any other quality, or no row,
            // leaves kind.text as it was.
            string sqlQuery_buildingInfo = "SELECT * FROM sg_flying WHERE id IN (" + cur_fly_id1 + ") ";
            SQLiteQuery queryResults_buildingInfo = new SQLiteQuery(_root.ConnDBInc.DB, sqlQuery_buildingInfo);
            while(queryResults_buildingInfo.Step()) {
                quality = queryResults_buildingInfo.GetInteger("quality");
                switch(quality) {
                case 1:
                    Viewer.kind.text = "[ffffff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 2:
                    Viewer.kind.text = "[00ff00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 3:
                    Viewer.kind.text = "[0000ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 4:
                    Viewer.kind.text = "[ff00ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 5:
                    Viewer.kind.text = "[ff7a00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 6:
                    Viewer.kind.text = "[ff0000]" + queryResults_buildingInfo.GetString("name");
                    break;
                }
            }
            Viewer.owner.SetActive(true);
            Viewer.assit.SetActive(true);
            Viewer.label.gameObject.SetActive(true);
            setFlyingInfo(normal);
        } else if(statu == 2) {
            Viewer.button5Spr.gameObject.SetActive(true);
            Viewer.title.text = "当前飞龙:";
            Viewer.kind2Spr.gameObject.SetActive(true);
            Viewer.kind1Spr.gameObject.SetActive(false);
            Viewer.kind3Spr.gameObject.SetActive(false);
            string sqlQuery_buildingInfo = "SELECT * FROM sg_flying WHERE id IN (" + cur_fly_id1 + ") ";
            SQLiteQuery queryResults_buildingInfo = new SQLiteQuery(_root.ConnDBInc.DB, sqlQuery_buildingInfo);
            while(queryResults_buildingInfo.Step()) {
                quality = queryResults_buildingInfo.GetInteger("quality");
                switch(quality) {
                case 1:
                    Viewer.kind.text = "[ffffff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 2:
                    Viewer.kind.text = "[00ff00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 3:
                    Viewer.kind.text = "[0000ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 4:
                    Viewer.kind.text = "[ff00ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 5:
                    Viewer.kind.text = "[ff7a00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 6:
                    Viewer.kind.text = "[ff0000]" + queryResults_buildingInfo.GetString("name");
                    break;
                }
            }
            Viewer.owner.SetActive(true);
            Viewer.assit.SetActive(true);
            setFlyingInfo(normal);
        }
    }
    /// <summary>
    /// 打开或者切换(金币)钻石航线
    /// </summary>
    /// <param name="e"></param>
    public void on_goldFly_click(EventData e) {
        // Ignores the click when the window already shows the diamond route.
        if(selecttab == 2) {
            return;
        }
        freshWin2();
    }
    /// <summary>
    /// 界面切换到钻石航线
    /// </summary>
    public void freshWin2() {
        // Diamond-route counterpart of freshWin1, driven by statu2, cur_fly_id2 and the gold node;
        // the selection layout also shows desInstru and requests 50005 as the default choice.
        Viewer.kindlabel.text = "钻石航线";
        Viewer.goldSprite.gameObject.SetActive(true);
        Viewer.normalSprite.spriteName = "bt_007";
        Viewer.goldSprite.spriteName = "bt_006";
        selecttab = 2;
        Viewer.goldNum.text = 10 + "";
        Viewer.kind3.text = "飞龙(绿)";
        Viewer.desInstru.gameObject.SetActive(false);
        Viewer.button1Spr.gameObject.SetActive(false);
        Viewer.button2Spr.gameObject.SetActive(false);
        Viewer.button3Spr.gameObject.SetActive(false);
        Viewer.button4Spr.gameObject.SetActive(false);
        Viewer.button5Spr.gameObject.SetActive(false);
        Viewer.button6Spr.gameObject.SetActive(false);
        Viewer.button6Spr.transform.localPosition = new Vector3(-91, -286, 0f);
        Viewer.grabHelper.gameObject.SetActive(false);
        Viewer.reminedNum.gameObject.SetActive(false);
        Viewer.time.text = string.Empty;
        Viewer.extend.text = string.Empty;
        Viewer.production.text = string.Empty;
        Viewer.profit.text = string.Empty;
        Viewer.profit_time.text = string.Empty;
        Viewer.owner.SetActive(false);
        Viewer.assit.SetActive(false);
        Viewer.des.SetActive(false);
        Viewer.label.gameObject.SetActive(false);
        Viewer.chooseSpr.gameObject.SetActive(false);
        CancelInvoke("Timer3");
        CancelInvoke("Timer4");
        CancelInvoke("Clock");
        Viewer.time.text = string.Empty;
        if(statu2 == 0) {
            Viewer.title.text = "选择飞龙:";

            Viewer.kind1Spr.gameObject.SetActive(false);
            Viewer.kind2Spr.gameObject.SetActive(false);
            Viewer.kind3Spr.gameObject.SetActive(true);
            Viewer.desInstru.gameObject.SetActive(true);
            Viewer.des.SetActive(true);
            Viewer.button3Spr.gameObject.SetActive(true);
            SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
            jsonData["code"] = "29-6";
            jsonData["data"] = new SimpleJSON.JSONClass();
            jsonData["data"]["flying_id"].AsInt = 50005;
            _root.NetProxyInc.send_to_socket_php(jsonData, true);
        } else if(statu2 == 1) {
            Viewer.button1Spr.gameObject.SetActive(true);
            Viewer.button2Spr.gameObject.SetActive(true);
            Viewer.title.text = "当前飞龙:";
            Viewer.kind2Spr.gameObject.SetActive(true);
            Viewer.kind1Spr.gameObject.SetActive(false);
            Viewer.kind3Spr.gameObject.SetActive(false);
            string sqlQuery_buildingInfo = "SELECT * FROM sg_flying WHERE id IN (" + cur_fly_id2 + ") ";
            SQLiteQuery queryResults_buildingInfo = new SQLiteQuery(_root.ConnDBInc.DB, sqlQuery_buildingInfo);
            while(queryResults_buildingInfo.Step()) {
                quality = queryResults_buildingInfo.GetInteger("quality");
                switch(quality) {
                case 1:
                    Viewer.kind.text = "[ffffff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 2:
                    Viewer.kind.text = "[00ff00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 3:
                    Viewer.kind.text = "[0000ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 4:
                    Viewer.kind.text = "[ff00ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 5:
                    Viewer.kind.text = "[ff7a00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 6:
                    Viewer.kind.text = "[ff0000]" + queryResults_buildingInfo.GetString("name");
                    break;
                }
            }
            Viewer.owner.SetActive(true);
            Viewer.assit.SetActive(true);
            Viewer.label.gameObject.SetActive(true);
            // setFlyingInfo sees selecttab 2 here, so it seeds Timer4 from reminedtime2.
            setFlyingInfo(gold);
        } else if(statu2 == 2) {
            Viewer.button5Spr.gameObject.SetActive(true);
            Viewer.title.text = "当前飞龙:";
            Viewer.kind2Spr.gameObject.SetActive(true);
            Viewer.kind1Spr.gameObject.SetActive(false);
            Viewer.kind3Spr.gameObject.SetActive(false);
            string sqlQuery_buildingInfo = "SELECT * FROM sg_flying WHERE id IN (" + cur_fly_id2 + ") ";
            SQLiteQuery queryResults_buildingInfo = new SQLiteQuery(_root.ConnDBInc.DB, sqlQuery_buildingInfo);
            while(queryResults_buildingInfo.Step()) {
                quality = queryResults_buildingInfo.GetInteger("quality");
                switch(quality) {
                case 1:
                    Viewer.kind.text = "[ffffff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 2:
                    Viewer.kind.text = "[00ff00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 3:
                    Viewer.kind.text = "[0000ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 4:
                    Viewer.kind.text = "[ff00ff]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 5:
                    Viewer.kind.text = "[ff7a00]" + queryResults_buildingInfo.GetString("name");
                    break;
                case 6:
                    Viewer.kind.text = "[ff0000]" + queryResults_buildingInfo.GetString("name");
                    break;
                }
            }
            Viewer.owner.SetActive(true);
            Viewer.assit.SetActive(true);
            setFlyingInfo(gold);
        }
    }
    /// <summary>
    /// 收到php返回的29,1
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_1(EventData e) {
        // 存储本地数据，更新当前矿场位置
        normal = (e.Data as SimpleJSON.JSONNode) ["content"]["normalflying"];
        // Full list reply: caches both route nodes and runs setstate before setDragonList, which
        // reads statu, statu2 and the own locations when building items.
        gold = (e.Data as SimpleJSON.JSONNode) ["content"]["goldflying"];
        setstate(e.Data as SimpleJSON.JSONNode);
        setDragonList( (e.Data as SimpleJSON.JSONNode) ["content"]["flyinglist"] as SimpleJSON.JSONArray);
        // Redraws the own-dragon window only when it was opened from the mine button.
        if(Dragonswitch) {
            if(selecttab == 0) {
                freshWin1();
            } else if(selecttab == 2) {
                freshWin2();
            }
        }
    }
    /// <summary>
    /// 返回29-2(挑战)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_2(EventData e) {
        // Battle reply: refreshes the purse on _root, then redraws the header from _root.UserInfo.
        SimpleJSON.JSONNode purse = (e.Data as SimpleJSON.JSONNode) ["content"]["purse"];
        _root.RefreshPurse(purse);
        setUserInfo(_root.UserInfo);
    }
    /// <summary>
    /// 返回29-3(占领成功)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_3(EventData e) {
    }
    /// <summary>
    /// 返回29-4(忽略)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_4(EventData e) {

    }
    /// <summary>
    /// 返回29-5(让出占领)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_5(EventData e) {
        // Same purse and header refresh as Php_29_2; Php_29_7, Php_29_8 and Php_29_9 do the same
        // for their replies.
        SimpleJSON.JSONNode purse = (e.Data as SimpleJSON.JSONNode)["content"]["purse"];
        _root.RefreshPurse(purse);
        setUserInfo(_root.UserInfo);
    }
    /// <summary>
    /// 返回29-6(矿场详情)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_6(EventData e) {
        // Detail reply for a chosen flying id; setInfo stores remainnums, id and fight_id for the
        // occupy button.
        setInfo(e.Data as SimpleJSON.JSONNode);
    }
    /// <summary>
    /// 返回29-7(让出矿场)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_7(EventData e) {
        SimpleJSON.JSONNode purse = (e.Data as SimpleJSON.JSONNode) ["content"]["purse"];
        _root.RefreshPurse(purse);

        setUserInfo(_root.UserInfo);
    }
    /// <summary>
    /// 返回29-8(不再占领)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_8(EventData e) {
        SimpleJSON.JSONNode purse = (e.Data as SimpleJSON.JSONNode)["content"]["purse"];
        _root.RefreshPurse(purse);
        setUserInfo(_root.UserInfo);
    }
    /// <summary>
    /// 返回29-9(抢夺守护者)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_9(EventData e) {
        SimpleJSON.JSONNode purse = (e.Data as SimpleJSON.JSONNode)["content"]["purse"];
        _root.RefreshPurse(purse);
        setUserInfo(_root.UserInfo);
    }
    /// <summary>
    /// 返回29-11(飞龙日志)
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_11(EventData e) {
        // Keeps only log entries whose user_id string equals the current user's id; after a Remove
        // the index steps back so the entry that shifted into slot i is checked as well. For
        // example [mine, other, mine] keeps the first and third entries.
        SimpleJSON.JSONArray data = (e.Data as SimpleJSON.JSONNode) ["content"]["flyingloglist"] as SimpleJSON.JSONArray;
        for(int i =0; i< data.Count; i++) {
            SimpleJSON.JSONNode temp = data[i];
            string strId = (string)temp["user_id"];
            if(!strId.Equals((string)_root.UserInfo["id"]))  {
                data.Remove(temp);
                i--;
            }
        }
        // An empty result shows a tip instead of opening the window.
        if(data.Count > 0) {
            setJournal(data);
            Viewer.journal.SetActive(true);
        } else {
            SceneConfig.instance().show_systemTips("没有飞龙日志！");
        }
    }
    public void setJournal(SimpleJSON.JSONArray _data) {
        // Rebuilds the log rows: each entry becomes an instance of journalItem under jourbalScro,
        // named by its index and placed 200 units lower per row, so row 2 sits at y -400.
        clearjournal();
        for(int i = 0; i < _data.Count; i++) {
            SimpleJSON.JSONNode temp = _data[i];
            Transform game = Object.Instantiate(Viewer.journalItem) as Transform;
            game.parent = Viewer.jourbalScro;
            game.name = i + "";
            game.localPosition = new Vector3(0f, 0 - 200 * i, 0f);
            game.localScale = new Vector3(1f, 1f, 1f);
            C_JournalItem item = new C_JournalItem();
            // The row controller is built on the new instance and then given its entry; it is kept
            // in journalitem so clearjournal can destroy it.
            item.Build(game.gameObject, this.transform);
            item.Modeler.init(_data[i]);
            journalitem.Add(item);
        }
    }
    public void clearjournal() {
        // Destroys every row controller and empties the list so setJournal starts from zero.
        for(int i = 0; i < journalitem.Count; i++) {
            C_JournalItem listItem = journalitem[i];
            listItem.Destroy();
        }
        journalitem.Clear();
    }
    /// <summary>
    /// 返回29-10(刷新数据)。
    /// </summary>
    /// <param name="e"></param>
    public void Php_29_10(EventData e) {
        // 存储本地数据，更新当前矿场位置
        normal = (e.Data as SimpleJSON.JSONNode) ["content"]["normalflying"];
        // Refresh reply after a push: updates the cached nodes and states like Php_29_1 and
        // redraws the own-dragon window if open, then patches the list in place instead of
        // rebuilding it, but only when Socket_id belongs to the route the list shows.
        gold = (e.Data as SimpleJSON.JSONNode) ["content"]["goldflying"];
        setstate(e.Data as SimpleJSON.JSONNode);
        if(Dragonswitch) {
            if(selecttab == 0) {
                freshWin1();
            } else if(selecttab == 2) {
                freshWin2();
            }
        }
        // Ordinary list: for each incoming entry find the listed item with the same id; an
        // unfinished entry (completetime 0) refreshes that item where it stands, a finished one
        // frees its slot and is removed, and an entry not yet listed is added only if unfinished
        // and with workseconds 0.
        if(Tab == 0 && Socket_id <= 50004) {
            SimpleJSON.JSONArray _data = (e.Data as SimpleJSON.JSONNode) ["content"]["flyinglist"] as SimpleJSON.JSONArray;
            for(int i = 0; i < _data.Count; i++) {
                int j;
                for(j = 0; j < id.Count; j++) {
                    int listId = _data[i]["id"].AsInt;
                    int knownId = id[j];
                    // The known id is turned into a string and parsed back, so this is a plain
                    // comparison of the two ints.
                    if(listId == int.Parse(knownId + "")) {
                        // Still running: redraw the item at its current position with the player's
                        // state for this route; if the item window shows this same location,
                        // redraw it too.
                        if(_data[i]["completetime"].AsInt == 0) {
                            item = dragonList[j];
                            if(Tab == 0) {
                                item.Modeler.setinfo(Tab, _data[i], statu, item.ViewerGameObj.transform.localPosition, curPage, cur_location1);
                            } else if(Tab == 2) {
                                item.Modeler.setinfo(Tab, _data[i], statu2, item.ViewerGameObj.transform.localPosition, curPage, cur_location2);
                            }
                            if(Dragonswitch2 == true && cur_location == _data[i]["location"].AsInt) {
                                SetwindowInfo(_data[i]);
                            }
                        } else {
                            // Finished: a slot whose stored position equals the item's position
                            // becomes free and nums drops by one, so the next new item can reuse
                            // that slot.
                            for(int k = 0; k < 5; k++) {
                                if(dragonList[j].ViewerGameObj.transform.localPosition == endPosition[k]) {
                                    nums--;
                                    endPosition[k] = new Vector3(-1, -1, -1);
                                }
                            }
                            // Closes the item window when it was opened on the location last
                            // announced by ShowLocation.
                            if(Dragonswitch2 && showLocation == cur_location) {
                                Viewer.DragonInfor.SetActive(false);
                                Dragonswitch2 = false;
                            }
                            // Removes the item from dragonList and id at the same index to keep
                            // them parallel; break then ends the search for this entry.
                            dragonList[j].Destroy();
                            dragonList.RemoveAt(j);
                            id.RemoveAt(j);
                            count_flying--;
                        }
                        break;
                    }
                }
                // j reaching id.Count means no listed item matched this entry.
                if(j >= id.Count) {
                    if(_data[i]["completetime"].AsInt == 0) {
                        if(_data[i]["workseconds"].AsInt == 0) {
                            Transform game = Object.Instantiate(Viewer.DragonItem) as Transform;
                            game.parent = Viewer.scrollView;
                            // Page full (nums 5): the item opens a new page, raising curPage and
                            // taking slot 0 there with the other four marked free; e.g. from page
                            // 1 it lands at (-188 + 595, 25) = (407, 25).
                            if(nums == 5) {
                                position = new Vector3(-188 + ((curPage += 1) - 1) * 595, 25, 0f);
                                nums = 1;
                                for(int k = 1; k < 5; k++) {
                                    endPosition[k] = new Vector3(-1, -1, -1);
                                }
                                endPosition[0] = position;
                            }
                            //当找不到[-1，-1，-1]且已经有个4个时候的坐标点
                            else if(nums == 4) {
                                // With 4 slots taken, the item takes the first free slot k of the
                                // page, using the same five template positions as setDragonList;
                                // e.g. on page 2 with slot 1 free it lands at (204 + 595, 16) =
                                // (799, 16).
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                // nums follows the branch taken (4 becomes 5), not the slot that
                                // was found.
                                nums = 5;
                            }
                            //当找不到[-1，-1，-1]且已经有个3个时候的坐标点
                            else if(nums == 3) {
                                // Same first-free-slot search with 3 slots taken; nums becomes 4.
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 4;
                            }

                            //当找不到[-1，-1，-1]且已经有个2个时候的坐标点
                            else if(nums == 2) {
                                // Same search with 2 slots taken; on page 1 with slots 0 and 1
                                // taken, slot 2 at (0, -116) is chosen.
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 3;
                            }

                            //当找不到[-1，-1，-1]且已经有个1个时候的坐标点
                            else if(nums == 1) {

                                // Same search with 1 slot taken; when that is slot 0, slot 1 at
                                // (204, 16) plus the page offset is chosen.
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 2;
                            }
                            //当第一个元素进入的时候
                            else if(nums == 0) {
                                // Empty page: the item takes slot 0 of the current page and the
                                // other four slots are marked free.
                                position = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                nums = 1;
                                for(int k = 1; k < 5; k++) {
                                    endPosition[k] = new Vector3(-1, -1, -1);
                                }
                                endPosition[0] = position;
                            }

                            // New items get the same 0.8 scale as those built by setDragonList and
                            // are recorded in dragonList, id and count_flying together.
                            game.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                            item = new C_DragonItem();
                            item.Build(game.gameObject, this.transform);
                            // The item receives the player's state and own location for the list's
                            // route, its slot position and the current page.
                            if(Tab == 0) {
                                item.Modeler.setinfo(Tab, _data[i], statu, position, curPage, cur_location1);
                            } else if(Tab == 2) {
                                item.Modeler.setinfo(Tab, _data[i], statu2, position, curPage, cur_location2);
                            }
                            dragonList.Add(item);
                            id.Add(_data[i]["id"].AsInt);
                            count_flying++;
                        }
                    }
                }
            }
        }
        // Diamond list: the same patching for pushes with Socket_id 50005 or above; unlike the
        // ordinary branch, a finished entry here does not close the item window.
        if(Tab == 2 && Socket_id >= 50005) {
            SimpleJSON.JSONArray _data = (e.Data as SimpleJSON.JSONNode) ["content"]["flyinglist"] as SimpleJSON.JSONArray;
            for(int i = 0; i < _data.Count; i++) {
                int j;
                for(j = 0; j < id.Count; j++) {
                    int listId = _data[i]["id"].AsInt;
                    int knownId = id[j];
                    if(listId == int.Parse(knownId + "")) {
                        if(_data[i]["completetime"].AsInt == 0) {
                            item = dragonList[j];
                            if(Tab == 0) {
                                item.Modeler.setinfo(Tab, _data[i], statu, item.ViewerGameObj.transform.localPosition, curPage, cur_location1);
                            } else if(Tab == 2) {
                                item.Modeler.setinfo(Tab, _data[i], statu2, item.ViewerGameObj.transform.localPosition, curPage, cur_location2);
                            }
                            if(Dragonswitch2 == true && cur_location == _data[i]["location"].AsInt) {
                                SetwindowInfo(_data[i]);
                            }
                        } else {
                            // Frees the slot of a finished diamond entry before its item is
                            // destroyed, so the position can still be read from its transform.
                            for(int k = 0; k < 5; k++) {
                                if(dragonList[j].ViewerGameObj.transform.localPosition == endPosition[k]) {
                                    nums--;
                                    endPosition[k] = new Vector3(-1, -1, -1);
                                }
                            }
                            dragonList[j].Destroy();
                            dragonList.RemoveAt(j);
                            id.RemoveAt(j);
                            count_flying--;
                        }
                        break;
                    }
                }
                // New diamond entries are added only when not yet listed, unfinished and with
                // workseconds 0.
                if(j >= id.Count) {
                    if(_data[i]["completetime"].AsInt == 0) {
                        if(_data[i]["workseconds"].AsInt == 0) {
                            Transform game = Object.Instantiate(Viewer.DragonItem) as Transform;
                            game.parent = Viewer.scrollView;
                            // Page-full case for the diamond list, opening the next page exactly
                            // as in the ordinary branch.
                            if(nums == 5) {
                                position = new Vector3(-188 + ((curPage += 1) - 1) * 595, 25, 0f);
                                nums = 1;
                                for(int k = 1; k < 5; k++) {
                                    endPosition[k] = new Vector3(-1, -1, -1);
                                }
                                endPosition[0] = position;
                            }
                            //当找不到[-1，-1，-1]且已经有个4个时候的坐标点
                            else if(nums == 4) {
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 5;
                            }
                            //当找不到[-1，-1，-1]且已经有个3个时候的坐标点
                            else if(nums == 3) {
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 4;
                            }

                            //当找不到[-1，-1，-1]且已经有个2个时候的坐标点
                            else if(nums == 2) {
                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 3;
                            }

                            //当找不到[-1，-1，-1]且已经有个1个时候的坐标点
                            else if(nums == 1) {

                                for(int k = 0; k < 5; k++) {
                                    if(endPosition[k] == new Vector3(-1, -1, -1)) {
                                        if(k == 0) {
                                            endPosition[0] = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                            position = endPosition[0];
                                        } else if(k == 1) {
                                            endPosition[1] = new Vector3(204 + (curPage - 1) * 595, 16, 0);
                                            position = endPosition[1];
                                        } else if(k == 2) {
                                            endPosition[2] = new Vector3(0 + (curPage - 1) * 595, -116, 0);
                                            position = endPosition[2];
                                        } else if(k == 3) {
                                            endPosition[3] = new Vector3(230 + (curPage - 1) * 595, -246, 0);
                                            position = endPosition[3];
                                        } else if(k == 4) {
                                            endPosition[4] = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
                                            position = endPosition[4];
                                        }
                                        break;
                                    }
                                }
                                nums = 2;
                            }
                            //当第一个元素进入的时候
                            else if(nums == 0) {
                                // First item on an empty diamond page takes slot 0.
                                position = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
                                nums = 1;
                                for(int k = 1; k < 5; k++) {
                                    endPosition[k] = new Vector3(-1, -1, -1);
                                }
                                endPosition[0] = position;
                            }
                            game.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                            item = new C_DragonItem();
                            item.Build(game.gameObject, this.transform);
                            if(Tab == 0) {
                                item.Modeler.setinfo(Tab, _data[i], statu, position, curPage, cur_location1);
                            } else if(Tab == 2) {
                                item.Modeler.setinfo(Tab, _data[i], statu2, position, curPage, cur_location2);
                            }
                            dragonList.Add(item);
                            id.Add(_data[i]["id"].AsInt);
                            count_flying++;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 设置Label文字。
    /// </summary>
    /// <param name="data"></param>
    public void setstate(SimpleJSON.JSONNode data) {
        // Reads both route summaries from a 29-1 or 29-10 reply. The local strings normal and gold
        // hide the fields of the same name, so the cached nodes are not touched here. A summary
        // whose string form is "null" means no dragon on that route: state 0 and, if the list
        // shows that route, its timers stop and the label shows the empty text.
        string normal = (string)data["content"]["normalflying"];
        if(normal == "null") {
            statu = 0;
            if(Tab == 0) {
                CancelInvoke("Timer1");
                CancelInvoke("Timer2");
                Viewer.flyTime.text = "无飞龙";
                reminedtime1 = 0;
            }
        } else {
            // Otherwise store the dragon's id, location and remaining seconds; flyingstatus
            // "normal" gives state 1, "help" gives 2, and any other value leaves statu as it was.
            string normal1 = (string)data["content"]["normalflying"]["flyingstatus"];
            cur_fly_id1 = data["content"]["normalflying"]["flying_id"].AsInt;
            cur_location1 = data["content"]["normalflying"]["location"].AsInt;
            reminedtime1 = data["content"]["normalflying"]["remainseconds"].AsInt;
            if(normal1 == "normal") {
                statu = 1;
            } else if(normal1 == "help") {
                statu = 2;
            }
            // Only the route shown in the list drives flyTime: its timer restarts, ticking at once
            // and then every second.
            if(Tab == 0) {
                CancelInvoke("Timer1");
                CancelInvoke("Timer2");
                InvokeRepeating("Timer1", 0, 1);
            }
        }
        string gold = (string)data["content"]["goldflying"];
        if(gold == "null") {
            statu2 = 0;
            if(Tab == 2) {
                CancelInvoke("Timer1");
                CancelInvoke("Timer2");
                Viewer.flyTime.text = "无飞龙";
                reminedtime2 = 0;
            }
        } else {
            // Diamond route: state 1 needs flyingstatus "gold" rather than "normal".
            string gole = (string)data["content"]["goldflying"]["flyingstatus"];
            cur_fly_id2 = data["content"]["goldflying"]["flying_id"].AsInt;
            cur_location2 = data["content"]["goldflying"]["location"].AsInt;
            reminedtime2 = data["content"]["goldflying"]["remainseconds"].AsInt;
            if(gole == "gold") {
                statu2 = 1;
            } else if(gole == "help") {
                statu2 = 2;
            }
            // Both timers are cancelled first so only one writes flyTime.
            if(Tab == 2) {
                CancelInvoke("Timer2");
                CancelInvoke("Timer1");
                InvokeRepeating("Timer2", 0, 1);
            }
        }
    }
    public void Timer1() {
        // Ticks once per second under InvokeRepeating: shows the remaining ordinary time with a
        // flying or guarding caption by statu, then counts down; at 0 it cancels itself and shows
        // the empty text. With reminedtime1 at 3 the label shows 3, 2 and 1 seconds, then the
        // empty text on the fourth tick.
        if(reminedtime1 <= 0) {
            CancelInvoke("Timer1");
            Viewer.flyTime.text = "无飞龙";
        } else {
            if(statu == 1) {
                Viewer.flyTime.text = "飞行时间\n" + StringUtil.getFormatTime(reminedtime1);
            } else if(statu == 2) {
                Viewer.flyTime.text = "守护时间\n" + StringUtil.getFormatTime(reminedtime1);
            }
            reminedtime1--;
        }
    }
    public void Timer3() {
        // Window countdown for the ordinary route, seeded from reminedtime1 by setFlyingInfo; it
        // ends showing 00:00:00.
        if(time1 <= 0) {
            CancelInvoke("Timer3");
            Viewer.time.text = "00:00:00";
        } else {
            Viewer.time.text = StringUtil.getFormatTime(time1);
            time1--;
        }
    }
    public void Timer2() {
        // Diamond counterpart of Timer1; when time runs out it also cancels Timer1, which writes
        // the same label.
        if(reminedtime2 <= 0) {
            CancelInvoke("Timer2");
            CancelInvoke("Timer1");
            Viewer.flyTime.text = "无飞龙";
        } else {
            if(statu2 == 1) {
                Viewer.flyTime.text = "飞行时间\n" + StringUtil.getFormatTime(reminedtime2);
            } else if(statu2 == 2) {
                Viewer.flyTime.text = "守护时间\n" + StringUtil.getFormatTime(reminedtime2);
            }
            reminedtime2--;
        }
    }
    public void Timer4() {
        // Diamond counterpart of Timer3, seeded from reminedtime2.
        if(time2 <= 0) {
            CancelInvoke("Timer4");
            Viewer.time.text = "00:00:00";
        } else {
            Viewer.time.text = StringUtil.getFormatTime(time2);
            time2--;
        }
    }
    /// <summary>
    /// 设置列表。
    /// </summary>
    /// <param name="flyinglist"></param>
    public void setDragonList(SimpleJSON.JSONArray flyinglist) {
        // Builds list items from a 29-1 reply; unless temp marks a next-page request, the old list
        // is cleared first.
        if(!temp) {
            clearList();
        }
        int count = flyinglist.Count;
        nums = count;
        // An empty reply to a next-page request undoes the page step, clears both paging flags and
        // shows a tip; an empty first-page reply just leaves the list empty.
        if(count == 0 && IsNot == true) {
            SceneConfig.instance().show_systemTips("没有更多的飞龙了！");
            curPage--;
            temp = false;
            IsNot = false;
            return;
        }
        if(count == 0) {
            return;
        }
        for(int i = 0; i < count; i++) {
            Transform game = Object.Instantiate(Viewer.DragonItem) as Transform;
            game.parent = Viewer.scrollView;
            // Item i takes slot i % 5 of the current page, its x shifted by (curPage - 1) * 595;
            // e.g. on page 2 item 1 sits at (799, 16) and item 4 at (407, -275).
            if(i % 5 == 0) {
                position = new Vector3(-188 + (curPage - 1) * 595, 25, 0);
            } else if(i % 5 == 1) {
                position = new Vector3(204 + (curPage - 1) * 595, 16, 0);
            } else if(i % 5 == 2) {
                position = new Vector3(0 + (curPage - 1) * 595, -116, 0);
            } else if(i % 5 == 3) {
                position = new Vector3(230 + (curPage - 1) * 595, -246, 0);
            } else if(i % 5 == 4) {
                position = new Vector3(-188 + (curPage - 1) * 595, -275, 0);
            }
            game.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            item = new C_DragonItem();
            item.Build(game.gameObject, this.transform);
            // Each item receives the route, its entry, the player's state and own location for
            // that route, its position and the page.
            if(Tab == 0) {
                item.Modeler.setinfo(Tab, flyinglist[i], statu, position, curPage, cur_location1);
            } else if(Tab == 2) {
                item.Modeler.setinfo(Tab, flyinglist[i], statu2, position, curPage, cur_location2);
            }
            count_flying++;
            dragonList.Add(item);
            id.Add(flyinglist[i]["id"].AsInt);
            // Records the slot as taken so Php_29_10 places later items around it.
            endPosition[i] = position;
        }
        IsNot = false;
        // Lets the grid re-lay its children once the batch is built.
        Viewer.grid.UpdatePosition();
    }
    /// <summary>
    /// 清空列表
    /// </summary>
    public void clearList() {
        // Destroys every item, empties dragonList and id, frees all five slots and zeroes nums;
        // count_flying is left as it is.
        int count = dragonList.Count;
        for(int i = 0; i < count; i++) {
            C_DragonItem listItem = dragonList[i];
            listItem.Destroy();
        }
        dragonList.Clear();
        for(int i = 0; i < id.Count; i++) {
            id.RemoveAt(i);
        }
        id.Clear();
        for(int i = 0; i < 5; i++) {
            endPosition[i] = new Vector3(-1, -1, -1);
        }
        nums = 0;
    }
    /// <summary>
    /// 设置飞龙情况
    /// </summary>
    /// <param name="Data"></param>
    public void setInfo(SimpleJSON.JSONNode Data) {
        // Shows a 29-6 detail reply for the dragon being chosen: remainnums feeds the occupy check
        // and id becomes fly_id.
        Viewer.reminedNum.gameObject.SetActive(true);
        Viewer.reminedNum.text = "剩余数量：" + (string)Data["content"]["flyinginfo"]["remainnums"];
        remindeFlyingNum = Data["content"]["flyinginfo"]["remainnums"].AsInt;
        fly_id = Data["content"]["flyinginfo"]["id"].AsInt;
        // Any running window countdown stops and the time label resets to zero.
        CancelInvoke("Timer3");
        CancelInvoke("Timer4");
        CancelInvoke("Clock");
        Viewer.time.text = "00:00:00";
        int gold;
        int level = _root.UserInfo["level"].AsInt;
        int d_1 = 0;
        int d_2 = 0;
        // info is a comma list: field 0 is the quantity, field 1 the occupation length in seconds,
        // field 3 becomes fight_id. Fewer than four fields throws IndexOutOfRangeException and a
        // non-numeric field throws FormatException.
        string d = (string)Data["content"]["flyinginfo"]["info"];
        string[] e = d.Split(',');
        d_2 = int.Parse(e[1]);
        d_1 = int.Parse(e[0]);
        fight_id = int.Parse(e[3]);
        Viewer.production.text = e[0] + string.Empty;
        // Hours use integer division, so 5400 seconds shows as 1.
        Viewer.profit_time.text = "占领" + int.Parse(e[1]) / 3600 + "小时";
        // Estimated gold = (0.25 + 0.005 * player level) * quantity * seconds / 10, truncated;
        // e.g. level 20, quantity 100 and 7200 seconds give 0.35 * 100 * 7200 / 10 = 25200. The
        // factor is a double, so the product does not overflow int before the cast.
        gold = (int)((0.25 + level * 0.005) * d_1 * d_2 / 10);
        Viewer.profit.text = "预计获得" + gold + "金币";
    }
    public void setFlyingInfo(SimpleJSON.JSONNode data) {
        // Fills the occupier panel for the player's own dragon from a cached normal or gold node.
        int level = data["userinfo"]["level"].AsInt;
        int quantity = data["quantity"].AsInt;
        int maxworkseconds = data["maxworkseconds"].AsInt;
        int profit = 0;
        // Starts the window countdown for the route in selecttab: Timer3 from reminedtime1 or
        // Timer4 from reminedtime2, after stopping the others.
        if(selecttab == 0) {
            time1 = reminedtime1;
            CancelInvoke("Timer3");
            CancelInvoke("Timer4");
            CancelInvoke("Clock");
            InvokeRepeating("Timer3", 0, 1);
        } else if(selecttab == 2) {
            time2 = reminedtime2;
            CancelInvoke("Timer3");
            CancelInvoke("Timer4");
            CancelInvoke("Clock");
            InvokeRepeating("Timer4", 0, 1);
        }
        // Same estimate as setInfo, but with maxworkseconds, quantity and the occupier's level
        // from the node.
        profit = (int)((0.25 + level * 0.005) * maxworkseconds * quantity / 10);
        Viewer.production.text = (string)data["quantity"];
        Viewer.occupier_name.text = (string)data["userinfo"]["nickname"];
        Viewer.occupier_lev.text = "lv." + (string)data["userinfo"]["level"];
        int extend = data["extends"].AsInt;
        // Any extension shows the count and raises goldNum from 10 to 20.
        if(extend > 0) {
            Viewer.extend.text = "已延长" + (string)data["extends"] + "次";
            Viewer.goldNum.text = 20 + "";
        } else {
            Viewer.extend.text = string.Empty;
        }
        SimpleJSON.JSONArray helpers = data["helpdata"] as SimpleJSON.JSONArray;
        Viewer.profit.text = "预计获得" + profit + "金币";
        Viewer.profit_time.text = "占领" + maxworkseconds / 3600 + "小时";
        int count = helpers.Count;
        // Helper names come from element 1 of each helpdata entry; with no helpers the count and
        // name labels keep their earlier text, and maxHelp is whatever SetwindowInfo last read.
        if(count > 0) {
            Viewer.num.text = count + "/" + maxHelp;
            for(int i = 0; i < count; i++) {
                SimpleJSON.JSONArray temp = helpers[i] as SimpleJSON.JSONArray;
                Viewer.helpers[i].text = (string)temp[1];
            }
        }
    }
    public void Hide(EventData e) {

    }
    public void ShowSocketId(EventData e) {
        // Unboxes the event data as int; any other payload type throws InvalidCastException.
        Socket_id = (int)e.Data;

    }
    public void UserFlyingId(EventData e) {
        // Does what the second half of Socket_29_1 does: keeps only the pushed user_flying_id and
        // requests 29-10 for it, leaving Socket_id unchanged.
        for(int i = 0; i < socket_flying_id.Count; i++) {
            socket_flying_id.Remove(i);
        }
        socket_flying_id.Add(e.Data as SimpleJSON.JSONNode);
        SimpleJSON.JSONNode jsonData = new SimpleJSON.JSONClass();
        jsonData["code"] = "29-10";
        jsonData["data"] = new SimpleJSON.JSONClass();
        jsonData["data"]["user_flying_ids"] = socket_flying_id;
        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }
    public void ShowLocation(EventData e) {
        showLocation = (int)e.Data;
    }
    public void Show(EventData e) {
        // Opens the window for a list item; Dragonswitch2 is set first so later 29-10 replies for
        // this location redraw it.
        Dragonswitch2 = true;
        Viewer.DragonInfor.SetActive(true);
        SetwindowInfo(e.Data as SimpleJSON.JSONNode);
    }
    public void SetwindowInfo(SimpleJSON.JSONNode _data) {
        // Resets the window to a neutral layout: all action buttons hidden, battle button back at
        // x -91, helper names and extension text cleared.
        Viewer.goldNum.text = 10 + "";
        Viewer.button6Spr.transform.localPosition = new Vector3(-91, -286, 0f);

        Viewer.goldSprite.gameObject.SetActive(false);
        Viewer.button1Spr.gameObject.SetActive(false);
        Viewer.button2Spr.gameObject.SetActive(false);
        Viewer.button3Spr.gameObject.SetActive(false);
        Viewer.button4Spr.gameObject.SetActive(false);
        Viewer.button5Spr.gameObject.SetActive(false);
        Viewer.button6Spr.gameObject.SetActive(false);
        Viewer.chooseSpr.gameObject.SetActive(false);
        Viewer.grabHelper.gameObject.SetActive(false);
        Viewer.label.gameObject.SetActive(false);
        Viewer.owner.SetActive(true);
        Viewer.assit.SetActive(true);
        Viewer.des.SetActive(false);
        Viewer.reminedNum.gameObject.SetActive(false);
        Viewer.kind2Spr.gameObject.SetActive(true);
        Viewer.kind1Spr.gameObject.SetActive(false);
        Viewer.kind3Spr.gameObject.SetActive(false);
        Viewer.title.text = "当前飞龙：";
        Viewer.helpers[0].text = string.Empty;
        Viewer.helpers[1].text = string.Empty;
        Viewer.helpers[2].text = string.Empty;
        Viewer.extend.text = string.Empty;
        // Remembers the shown item; cur_location and flying_id feed the 29-3, 29-8 and 29-9
        // requests and the location checks below.
        cur_location = _data["location"].AsInt;
        flying_id = _data["flying_id"].AsInt;
        string sqlQuery_buildingInfo = "SELECT * FROM sg_flying WHERE id IN (" + flying_id + ") ";
        SQLiteQuery queryResults_buildingInfo = new SQLiteQuery(_root.ConnDBInc.DB, sqlQuery_buildingInfo);
        // Reads the info column for this flying id; with several rows the last wins, and with none
        // _info keeps its previous value, which on first use is null so Split throws.
        while(queryResults_buildingInfo.Step()) {

            _info = queryResults_buildingInfo.GetString("info");
        }
        string[] data = _info.Split(',');
        // Field 4 of info is the helper capacity; it must exist and be numeric.
        maxHelp = int.Parse(data[4]);
        Viewer.num.text = 0 + "/" + maxHelp;
        if(Tab == 0) {
            Viewer.kindlabel.text = "普通航线";
            // No dragon on this route: offer the battle button, plus button 4 when the dragon has
            // helper slots; without slots the battle button moves to x -4 on its own.
            if(statu == 0) {

                if(maxHelp > 0) {
                    Viewer.button6Spr.gameObject.SetActive(true);
                    Viewer.button4Spr.gameObject.SetActive(true);
                } else {
                    Viewer.button6Spr.gameObject.SetActive(true);
                    Viewer.button6Spr.transform.localPosition = new Vector3(-4, -286, 0f);
                }
            } else if(statu == 1) {
                // Occupier on this route: on the player's own location show buttons 1, 2 and the
                // label and seed Clock from reminedtime1; elsewhere offer grabbing helpers.
                if(cur_location1 == cur_location) {
                    Viewer.button1Spr.gameObject.SetActive(true);
                    Viewer.button2Spr.gameObject.SetActive(true);
                    Viewer.label.gameObject.SetActive(true);
                    time = reminedtime1;
                } else {
                    Viewer.grabHelper.gameObject.SetActive(true);
                }
            } else if(statu == 2) {
                // Guardian on this route: withdraw is offered only on the player's own location.
                if(cur_location1 == cur_location) {
                    Viewer.button5Spr.gameObject.SetActive(true);
                }
            }
        } else if(Tab == 2) {
            // Diamond route, with the same three cases read from statu2, cur_location2 and
            // reminedtime2.
            Viewer.kindlabel.text = "钻石航线";
            if(statu2 == 0) {

                if(maxHelp > 0) {
                    Viewer.button6Spr.gameObject.SetActive(true);
                    Viewer.button4Spr.gameObject.SetActive(true);
                } else {
                    Viewer.button6Spr.gameObject.SetActive(true);
                    Viewer.button6Spr.transform.localPosition = new Vector3(-4, -286, 0f);
                }
            } else if(statu2 == 1) {
                if(cur_location2 == cur_location) {
                    Viewer.button1Spr.gameObject.SetActive(true);
                    Viewer.button2Spr.gameObject.SetActive(true);
                    Viewer.label.gameObject.SetActive(true);
                    time = reminedtime2;
                } else {
                    Viewer.grabHelper.gameObject.SetActive(true);
                }
            } else if(statu2 == 2) {
                if(cur_location2 == cur_location) {
                    Viewer.button5Spr.gameObject.SetActive(true);
                }
            }
        }
        // setdata fills the occupier panel and restarts Clock from time.
        setdata(_data, cur_location);

    }
    public void ShowTime(EventData e) {
        // Sets the Clock countdown from the event; the payload must be a boxed int.
        time = (int)e.Data;

    }
    public void setdata(SimpleJSON.JSONNode data, int cur_Location) {
        // Fills the item window from a list entry; Clock replaces both route countdowns, ticking
        // at once and then every second.
        CancelInvoke("Clock");
        CancelInvoke("Timer3");
        CancelInvoke("Timer4");
        InvokeRepeating("Clock", 0, 1);
        // Records the occupier for the 29-9 battle; the dragon name then comes from sg_flying as
        // in freshWin1.
        user_fight_id = data["user_id"].AsInt;
        int level = data["userinfo"]["level"].AsInt;
        int quantity = data["quantity"].AsInt;
        int maxworkseconds = data["maxworkseconds"].AsInt;
        int profit = 0;
        string sqlQuery_buildingInfo = "SELECT * FROM sg_flying WHERE id IN (" + flying_id + ") ";
        SQLiteQuery queryResults_buildingInfo = new SQLiteQuery(_root.ConnDBInc.DB, sqlQuery_buildingInfo);
        while(queryResults_buildingInfo.Step()) {
            quality = queryResults_buildingInfo.GetInteger("quality");
            switch(quality) {
            case 1:
                Viewer.kind.text = "[ffffff]" + queryResults_buildingInfo.GetString("name");
                break;
            case 2:
                Viewer.kind.text = "[00ff00]" + queryResults_buildingInfo.GetString("name");
                break;
            case 3:
                Viewer.kind.text = "[0000ff]" + queryResults_buildingInfo.GetString("name");
                break;
            case 4:
                Viewer.kind.text = "[ff00ff]" + queryResults_buildingInfo.GetString("name");
                break;
            case 5:
                Viewer.kind.text = "[ff7a00]" + queryResults_buildingInfo.GetString("name");
                break;
            case 6:
                Viewer.kind.text = "[ff0000]" + queryResults_buildingInfo.GetString("name");
                break;
            }
        }
        // Gold estimate uses the occupier's level from the entry, as in setFlyingInfo.
        profit = (int)((0.25 + level * 0.005) * maxworkseconds * quantity / 10);
        Viewer.production.text = (string)data["quantity"];
        Viewer.occupier_name.text = (string)data["userinfo"]["nickname"];
        Viewer.occupier_lev.text = "lv." + (string)data["userinfo"]["level"];
        int extend = data["extends"].AsInt;
        if(extend > 0) {
            Viewer.extend.text = "已延长" + (string)data["extends"] + "次";
            Viewer.goldNum.text = 20 + "";
        } else {
            Viewer.extend.text = string.Empty;
        }
        SimpleJSON.JSONArray helpers = data["helpdata"] as SimpleJSON.JSONArray;
        Viewer.profit.text = "预计获得" + profit + "金币";
        Viewer.profit_time.text = "占领" + maxworkseconds / 3600 + "小时";
        int count = helpers.Count;
        // help_num gates the grab-helpers window in on_grabHelper_click.
        help_num = count;
        // With helpers, names go to the labels and head items are rebuilt; without, the previous
        // head items are destroyed.
        if(count > 0) {
            Viewer.num.text = count + "/" + maxHelp;
            for(int i = 0; i < count; i++) {
                SimpleJSON.JSONArray temp = helpers[i] as SimpleJSON.JSONArray;
                Viewer.helpers[i].text = (string)temp[1];
            }
            sethead(helpers, flying_id, cur_Location);
        } else {
            clear();
        }
    }
    public void Clock() {
        // Counts time down once per second; at 0 it stops itself together with Timer3 and Timer4
        // and blanks the label. With time at 2 it shows 2 and then 1 seconds, then blank on the
        // third tick.
        if(time <= 0) {
            CancelInvoke("Clock");
            CancelInvoke("Timer3");
            CancelInvoke("Timer4");
            Viewer.time.text = string.Empty;
        } else {
            Viewer.time.text = StringUtil.getFormatTime(time);
            time--;
        }
    }
    public void sethead(SimpleJSON.JSONArray helpdata, int flying_id, int curlocation) {
        // Replaces the helper heads: clear runs first, so helpData only ever holds the heads of
        // the current entry.
        clear();
        int count = helpdata.Count;
        for(int i = 0; i < count; i++) {
            SimpleJSON.JSONArray temp = helpdata[i] as SimpleJSON.JSONArray;
            // Each entry becomes an instance of Viewer.Item under ScrollView.
            Transform game = UnityEngine.Object.Instantiate(Viewer.Item) as Transform;
            game.parent = Viewer.ScrollView.transform;
            if(i % 2 == 0) {
                game.localPosition = new Vector3(35, 140 - 140 * i, 0);
            } else {
                game.localPosition = new Vector3(240, 140 - 70 * (i - 1), 0);
            }
            // The final position is x 35 with y 140 - 80 * i, so the third head (i 2) sits at (35,
            // -20).
            game.localPosition = new Vector3(35, 140 - 80 * i, 0);
            game.localScale = Vector3.one;
            C_headItem item = new C_headItem();
            item.Build(game.gameObject, this.transform);
            // Each head gets its entry, the flying id, the location and fight_id.
            item.Modeler.setinfo(temp, flying_id, curlocation, fight_id);
            helpData.Add(item);
        }
    }
    public void clear() {
        // Destroys each head item and empties helpData.
        int count = helpData.Count;
        for(int i = 0; i < count; i++) {
            C_headItem listItem = helpData[i];
            listItem.Destroy();
        }
        helpData.Clear();
    }

}
