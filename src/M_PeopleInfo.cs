/*
 * Drives the always-visible player summary. It fills the view from the shared user JSON and keeps
 * it fresh by polling every 60 seconds and by refetching when a physical or endurance countdown
 * expires. It also merges server pushes into shared root state, runs the online-reward countdown
 * and applies team changes to the stored guild data. Timers use Unity's name-based
 * InvokeRepeating, so each timer string must match a method name here. M_UserInfo copies the four
 * public counters.
 */
using SimpleJSON;
using UnityEngine;
using System.Collections.Generic;

public class M_PeopleInfo : ModelBase {

    public V_PeopleInfo Viewer;
    public C_PeopleInfo Controler;

    /// <summary>
    /// Countdowns from physicaldata[0] and [1], decremented once per second by timeCount and
    /// possibly driven below zero; endurance uses the same layout from endurancedata.
    /// </summary>
    public int physicalNextTime = 0;
    public int physicalFullTime = 0;
    public int enduranceNextTime = 0;
    public int enduranceFullTime = 0;

    /// <summary>
    /// Each listened event name matches a method below. setInfo then starts the timers, and
    /// setOnlineInfo sets up the online reward label.
    /// </summary>
    public void init() {
        Viewer.BgClick.onClick.Add(new EventDelegate(this, "on_BgClick", new EventData(this)));
        Viewer.OnlineRewardBtn.onClick.Add(new EventDelegate(this, "on_OnlineRewardBtn_click", new EventData(this)));

        EventCenter.instance().asyn_add(this, "Php_11_1");
        EventCenter.instance().asyn_add(this, "Php_37_2");
        EventCenter.instance().asyn_add(this, "Php_11_4");
        EventCenter.instance().asyn_add(this, "RefreshUserInfo");

        EventCenter.instance().asyn_add(this, "Socket_36_1");
        EventCenter.instance().asyn_add(this, "Socket_10_2");
        EventCenter.instance().asyn_add(this, "Socket_11_1");
        EventCenter.instance().asyn_add(this, "Socket_11_4");

        setInfo(_root.UserInfo);
        setOnlineInfo();
    }
    public void on_BgClick(EventData e) {
        C_UserInfo ctr = new C_UserInfo();
        _root.MVCManagerInc.add_control("C_UserInfo",ctr);
    }
    public void on_OnlineRewardBtn_click(EventData e) {
        C_OnlineReward ctr = new C_OnlineReward();
        _root.MVCManagerInc.add_control("C_OnlineReward", ctr);
        // Remaining seconds are recomputed from real time, clamped at zero and passed plus one;
        // e.g. 300 stored with 42.7 s elapsed gives 258, sent as 259.
        int time = onlineTimeCount - (int)(RealTime.time - onlineRealtime);
        time = time>0?time:0;
        ctr.Modeler.passRewardInfo(_root.OnlineGiftInfo, time+1);
        Viewer.OnlinerewardRed.SetActive(false);
    }


    public void get_user_info() {
        JSONNode proxy = new JSONClass();
        proxy["code"] = "11-1";
        proxy["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(proxy, false);
    }

    /// <summary>
    /// Replaces the root modules, reloads counters and view through setInfo, then asks the
    /// user-info controller to rerun checkInvoke so an open detail panel copies the new counters.
    /// </summary>
    public void Php_11_1(EventData e) {
        JSONNode content = (e.Data as JSONNode)["content"];

        _root.Modules = content["modules"];
        setInfo(content["userinfo"]);
        _root.MVCManagerInc.send("C_UserInfo", "checkInvoke");
    }
    
    /// <summary>
    /// Full is decremented first; next is decremented only while full stays positive. A refetch
    /// fires when next reaches exactly 0 or full reaches exactly 0. Example: next 2, full 5 gives
    /// 1/4, then 0/3 and a request; next then goes negative and full hitting 0 requests again,
    /// unless setInfo reloads the counters first.
    /// </summary>
    void timeCount() {
        if (--physicalFullTime > 0) {
            if (--physicalNextTime == 0) {
                get_user_info();
            }
        } else {
            if (physicalFullTime == 0) { 
                get_user_info();
            }
        }

        if (--enduranceFullTime > 0) {
            if (--enduranceNextTime == 0) {
                get_user_info();
            }
        } else {
            if (enduranceFullTime == 0) { 
                get_user_info();
            }
        }
    }
    /// <summary>
    /// The one-second tick runs only while some counter is positive and is cancelled otherwise; the
    /// 60-second poll is started once and this method never cancels it. The IsInvoking guards keep
    /// repeated calls from stacking timers.
    /// </summary>
    public void setInfo(JSONNode userinfo) {

        physicalNextTime = userinfo["physicaldata"][0].AsInt;
        physicalFullTime = userinfo["physicaldata"][1].AsInt;
        enduranceNextTime = userinfo["endurancedata"][0].AsInt;
        enduranceFullTime = userinfo["endurancedata"][1].AsInt;

        if (physicalNextTime > 0 
            || physicalFullTime > 0 
            || enduranceNextTime > 0 
            || enduranceFullTime > 0) { 
            if(!IsInvoking("timeCount")){
                InvokeRepeating("timeCount", 0, 1);
            }
        } else {
            if (IsInvoking("timeCount")) {
                CancelInvoke("timeCount");            
            }
        }
        if (!IsInvoking("get_user_info")) {
            InvokeRepeating("get_user_info", 60, 60);
        }
        setUIInfo(userinfo);
    }

    public void setOnlineBtnShowHide(bool _active) {
        if (_root.OnlineGiftInfo != null) {
            Viewer.OnlineRewardBtn.gameObject.SetActive(_active);
        }      
    }

    /// <summary>
    /// Shows the reward marker from the onlinereward count in the root red-tip data and hides the
    /// button when there is no gift info. Otherwise it stores remainseconds with the current real
    /// time as the countdown base and starts the one-second refresh if at least one second remains.
    /// </summary>
    private void setOnlineInfo() { 
        JSONNode _data = _root.RedModeulesInfo;
        if (_data["onlinereward"] != null) {
            bool _active = _data["onlinereward"].AsInt > 0;
            Viewer.OnlinerewardRed.SetActive(_active);
        }
        if (_root.OnlineGiftInfo == null) {
            Viewer.OnlineRewardBtn.gameObject.SetActive(false);
            return;
        }
        int time = _root.OnlineGiftInfo["remainseconds"].AsInt;
        onlineTimeCount = time;
        onlineRealtime = RealTime.time;
        dealWithTime();
        if (onlineTimeCount >= 1 && !IsInvoking("RemainTimeCount")) {
            InvokeRepeating("RemainTimeCount", 0, 1);
        }
    }

    /// <summary>
    /// The name colour prefix uses index 4 when gender is 1, else 5. The experience max comes from
    /// the sg_levelup row with id 2 in the column for the next level: level 15 reads lv16, while
    /// level 200 or above reads its own column.
    /// </summary>
    private void setUIInfo(JSONNode userinfo) {
        int gender = userinfo["gender"].AsInt;
        int sexColorIndex = gender == 1 ? 4 : 5;
        Hero hero = _root.heroService.RoleHeroInfo;
        Viewer.Icon.spriteName = HeroUtil.getUserIconSpriteName(gender);
        Viewer.Name.text = _root.getTextColorByStars(sexColorIndex) + (string)userinfo["nickname"];

        Viewer.Level.text = userinfo["level"];
        Viewer.VipLevel.text = userinfo["vip"];
        Viewer.Coin.text = userinfo["copper"];
        Viewer.Gold.text = userinfo["gold"];
        Viewer.Power.text = userinfo["strength"];

        int cur = userinfo["physical"].AsInt;
        float max = userinfo["physicaldata"][2].AsFloat;
        Viewer.Physical.text = cur + "/" + max;

        cur = userinfo["endurance"].AsInt;
        max = userinfo["endurancedata"][2].AsFloat;
        Viewer.Endurance.text = cur + "/" + max;
        int level = userinfo["level"].AsInt;
        if (level < 200) {
            level++;
        } 
        max = getLevelData(2, level);
        cur = userinfo["exp"].AsInt;
        Viewer.Exp.text = cur + "/" + max;

        Viewer.ExpProgress.value = cur / max;

        // Writing max back as maxexp lets M_UserInfo.initInfo show it without a query; the node
        // then becomes the root user info before the level-up check.
        userinfo["maxexp"] = max.ToString();

        _root.UserInfo = userinfo;
        _root.checkLevelUp();
    }

    public void RefreshUserInfo(EventData e) {
        JSONNode userinfo = (e.Data as JSONNode);
        setUIInfo(userinfo);
    }

    /// <summary>
    /// Returns column "lv"+level of the matching sg_levelup row; with several matches the last one
    /// wins, and with none the result is 0.
    /// </summary>
    public static int getLevelData(int id, int level) {
        string sql = "SELECT * FROM sg_levelup WHERE id = " + id;
        int maxexp = 0;
        SQLiteQuery qr = new SQLiteQuery(ConnDB.ins.DB, sql);
        while (qr.Step()) {
            maxexp = qr.GetInteger("lv" + level);
        }
        return maxexp;
    }

    /// <summary>
    /// Merges the update object into the root red-tip data and forwards the whole payload as
    /// redTipsInfo; a null event is ignored, unlike in Socket_11_4.
    /// </summary>
    public void Php_11_4(EventData e) {
        if (e != null) {
            JSONClass update = (e.Data as JSONNode)["content"]["update"] as JSONClass;
            updateJsonNode(update, _root.RedModeulesInfo);
            EventCenter.instance().asyn_send(this, "redTipsInfo", e.Data);
        }
    }
    public void Socket_10_2(EventData e) {
        _root.showDisconnect();
    }
    /// <summary>
    /// Pushed userinfo and modules are merged key by key into the existing root nodes, then setInfo
    /// reruns on the merged user info so the timers follow the new counters.
    /// </summary>
    public void Socket_11_1( EventData e ) {
        JSONNode content = (e.Data as JSONNode)["content"];
        updateJsonNode(content["userinfo"] as JSONClass, _root.UserInfo);
        updateJsonNode(content["modules"] as JSONClass, _root.Modules);
        _root.RefreshPurse(content["purse"]);

        setInfo(_root.UserInfo);
    }
    /** 用新数据去替换旧数据 */
    private void updateJsonNode(JSONClass datas, JSONNode data) {
        if (datas == null) {
            return;
        }
        // Each top-level key of datas overwrites the same key in data, and keys found only in data
        // are kept; nothing is copied when Equals reports the two as equal.
        if (!datas.Equals(data)) {
            string key;
            foreach(KeyValuePair<string, JSONNode> item in datas) {
                key = item.Key;
                data[key] = datas[key];
            }
        }
    }
    public void Socket_11_4( EventData e ) {
        JSONClass update = (e.Data as JSONNode)["content"]["update"] as JSONClass;
        JSONNode _data = _root.RedModeulesInfo;
        updateJsonNode (update, _data);
        EventCenter.instance()
            .asyn_send(this, "redTipsInfo", e.Data);
    }
    /// <summary>
    /// Applies content.teamaction to the root guild data. remove clears the guild and sets team_id
    /// to "0" only if the removed user is this player; agree adopts the whole content as guild info
    /// only for this player; reject changes nothing; appoint, unset, transfer and any other action
    /// replace teaminfo.
    /// </summary>
    public void Socket_36_1(EventData _v) {
        JSONNode data = (_v.Data as JSONNode)["content"];


        string teamAction = data["teamaction"];
        switch (teamAction) {
            case "remove": 
                JSONNode member = data["userinfo"];
                int userId = member["user_id"].AsInt;
                if (userId == _root.UserInfo["id"].AsInt) {
                    _root.GuildInfo = null;
                    _root.UserInfo["team_id"] = "0";
                }
                break;
            case "reject": 
                break;
            case "agree": 
                JSONNode selfInfo = data["teammemberinfo"];
                int id = selfInfo["user_id"].AsInt;
                if (id == _root.UserInfo["id"].AsInt) {
                    _root.UserInfo["team_id"] = selfInfo["team_id"];
                    _root.GuildInfo = data;
                }
                break;
            case "appoint":
            case "unset": 
                _root.GuildInfo["teaminfo"] = data["teaminfo"];
                member = data["teammemberinfo"];
                userId = member["user_id"].AsInt;
                if (userId == _root.UserInfo["id"].AsInt) {
                    _root.GuildInfo["teammemberinfo"] = data["teammemberinfo"];
                }
                break;
            // A transfer naming this player replaces its stored member info; a transfer naming
            // another member sets this player's stored rank to "0" if it was 2.
            case "transfer":
                _root.GuildInfo["teaminfo"] = data["teaminfo"];
                member = data["teammemberinfo"];
                userId = member["user_id"].AsInt;
                if (userId == _root.UserInfo["id"].AsInt) {
                    _root.GuildInfo["teammemberinfo"] = data["teammemberinfo"];
                } else {
                    if (_root.GuildInfo["teammemberinfo"]["rank"].AsInt == 2) {
                        _root.GuildInfo["teammemberinfo"]["rank"] = "0";
                    }
                }
                break;
            default: 
                _root.GuildInfo["teaminfo"] = data["teaminfo"];
                break;
        }
    }

    /// <summary>
    /// Only the first entry of onlinegiftlist is used; a missing entry hides the button, otherwise
    /// the countdown base is reset as in setOnlineInfo.
    /// </summary>
    public void Php_37_2(EventData e) {
        _root.OnlineGiftInfo = (e.Data as JSONNode)["content"]["onlinegiftlist"][0];
        if (_root.OnlineGiftInfo == null) {
            Viewer.OnlineRewardBtn.gameObject.SetActive(false);
            return;
        }
        int time = _root.OnlineGiftInfo["remainseconds"].AsInt;
        onlineTimeCount = time;
        onlineRealtime = RealTime.time;

        dealWithTime();

        if (onlineTimeCount >= 1 && !IsInvoking("RemainTimeCount")) {
            InvokeRepeating("RemainTimeCount", 0, 1);
        }
    }

    int onlineTimeCount;
    float onlineRealtime;
    private void RemainTimeCount() {
        dealWithTime();
    }

    /// <summary>
    /// Remaining equals the stored seconds minus whole elapsed seconds; e.g. 120 stored with 30.9 s
    /// elapsed gives 90. While positive the label is red and the marker hidden; at zero or below
    /// the label turns green with fixed text, the marker shows, the shared remainseconds becomes 0
    /// and the refresh stops.
    /// </summary>
    private void dealWithTime() {
        int time = onlineTimeCount - (int)(RealTime.time - onlineRealtime);
        if (time > 0) {
            Viewer.OnlinerewardRed.active = false;
            Viewer.LeftTime.color = Color.red;
            Viewer.LeftTime.text = StringUtil.getFormatTime(time);
        } else if (time <= 0) {
            Viewer.LeftTime.text = "可领取";
            Viewer.LeftTime.color = Color.green;
            Viewer.OnlinerewardRed.active = true;
            _root.OnlineGiftInfo["remainseconds"].AsInt = 0;
            CancelInvoke("RemainTimeCount");
        }
    }

    

}
