/*
 * Runs the user detail panel: it shows the stored user info, mirrors the physical and endurance
 * countdowns copied from the people-info model, and handles renaming through request 11-2. init
 * wires the buttons, listens for Php_11_2, draws once and starts the countdown. Destroy removes
 * that listener and is called from C_UserInfo.Destroy.
 */
using SimpleJSON;
using UnityEngine;

public class M_UserInfo : ModelBase {

    public V_UserInfo Viewer;
    public C_UserInfo Controler;
    private int physicalNextTime = 0;
    private int physicalFullTime = 0;
    private int enduranceNextTime = 0;
    private int enduranceFullTime = 0;

    public void init() {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this)));
        Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this)));
        // Both rename-panel buttons share one handler; the bool passed here is read back from
        // e.Data, with true showing the panel and false hiding it.
        Viewer.OpenChangeNameBtn.onClick.Add(new EventDelegate(this, "on_open_hide_changeName", new EventData(this , null, true)));
        Viewer.CloseChangeNameBtn.onClick.Add(new EventDelegate(this, "on_open_hide_changeName", new EventData(this, null, false)));
        Viewer.ChangeNameBtn.onClick.Add(new EventDelegate(this, "on_ChangeNameBtn_click", new EventData(this)));

        EventCenter.instance().asyn_add(this, "Php_11_2");
        initInfo();
        checkInvoke();
    }

    public void Destroy() {
        EventCenter.instance().remove(this, "Php_11_2");
    }
    public void on_CloseBtn_click(EventData e) {
        _root.MVCManagerInc.del_control("C_UserInfo");
    }
    public void on_open_hide_changeName(EventData e) {
        bool _bool = (bool)(e.Data);
        Viewer.ChangeNameObj.SetActive(_bool);

    }
    /// <summary>
    /// An empty input only shows a tip; otherwise the text is sent as data.nickname.
    /// </summary>
    public void on_ChangeNameBtn_click(EventData e) {
        string _str = Viewer.ChangeName.value;
        if (_str.Equals(string.Empty)) {
            SceneConfig.instance().show_systemTips("名字不能为空");
            return;
        }
        JSONNode proxy = new JSONClass();
        proxy["code"] = "11-2";
        proxy["data"] = new JSONClass();
        proxy["data"]["nickname"] = _str;
        _root.NetProxyInc.send_to_socket_php(proxy, true);
    }

    /// <summary>
    /// Any returned items go into the bag data, the new nickname and purse are stored, the panel is
    /// redrawn and the rename panel is closed.
    /// </summary>
    public void Php_11_2(EventData e) {
        JSONNode content = (e.Data as JSONNode)["content"];
        SceneConfig.instance().show_systemTips("更名成功");
        JSONArray _itemlist = content["itemlist"] as JSONArray;
        if (_itemlist != null) {
            _root.BagDataInc.analyseArrayDatas(_itemlist, false);
        }
        _root.UserInfo["nickname"] = content["userinfo"]["nickname"];
        _root.RefreshPurse(content["purse"]);
        initInfo();
        Viewer.ChangeNameObj.SetActive(false);
    }

    /// <summary>
    /// The counters are copied from the people-info model, so C_PeopleInfo must already be
    /// registered. The tick runs while any counter is positive; otherwise CancelInvoke without a
    /// name stops every pending invoke on this component.
    /// </summary>
    public void checkInvoke() {
        M_PeopleInfo _model = _root.MVCManagerInc.get_model("C_PeopleInfo") as M_PeopleInfo;
        physicalNextTime = _model.physicalNextTime;
        physicalFullTime = _model.physicalFullTime;
        enduranceNextTime = _model.enduranceNextTime;
        enduranceFullTime = _model.enduranceFullTime;
        if (physicalNextTime > 0 
            || physicalFullTime > 0 
            || enduranceNextTime > 0 
            || enduranceFullTime > 0) {
            if (!IsInvoking("timeCount")) {
                InvokeRepeating("timeCount", 0, 1);
            }
        } else {
            if ( IsInvoking("timeCount")) {
                CancelInvoke();
            }
        }

        JSONNode _userinfo = _root.UserInfo;
        Viewer.Physical.text = _userinfo["physical"] + "/" + _userinfo["physicaldata"][2];
        Viewer.Endurance.text = _userinfo["endurance"] + "/" + _userinfo["endurancedata"][2];
    }
    /// <summary>
    /// Counts down like M_PeopleInfo.timeCount but writes formatted labels; when next or full
    /// reaches exactly 0 it shows 00:00:00 and checkInvoke resyncs all four counters from the
    /// people-info model.
    /// </summary>
    void timeCount() {
        if (--physicalFullTime > 0) {
            if (--physicalNextTime > 0) {
                Viewer.PhysicalNextTime.text = StringUtil.getFormatTime(physicalNextTime);
            } else if(physicalNextTime == 0) {
                Viewer.PhysicalNextTime.text = "00:00:00";
                checkInvoke();
            }
            Viewer.PhysicalFullTime.text = StringUtil.getFormatTime(physicalFullTime);
        } else if(physicalFullTime == 0){
            Viewer.PhysicalFullTime.text = "00:00:00";
            checkInvoke();
        }

        if (--enduranceFullTime > 0) {
            if (--enduranceNextTime > 0) {
                Viewer.EnduranceNextTime.text = StringUtil.getFormatTime(enduranceNextTime);
            } else if (enduranceNextTime == 0) {
                Viewer.EnduranceNextTime.text = "00:00:00";
                checkInvoke();
            }
            Viewer.EnduranceFullTime.text = StringUtil.getFormatTime(enduranceFullTime);
        } else if (enduranceFullTime == 0) {
            Viewer.EnduranceFullTime.text = "00:00:00";
            checkInvoke();
        }
    }

    /// <summary>
    /// The experience max is the maxexp string stored by M_PeopleInfo.setUIInfo, and the icon
    /// background colour follows the role hero's stars.
    /// </summary>
    private void initInfo() {
        JSONNode userinfo = _root.UserInfo;
        int gender = userinfo["gender"].AsInt;
        int sexColorIndex = gender == 1 ? 4 : 5;
        Hero hero = _root.heroService.RoleHeroInfo;
        Viewer.Icon.spriteName = HeroUtil.getUserIconSpriteName(gender);
        Viewer.IconBg.color = HeroUtil.bgColor(hero.getStars());
        Viewer.Name.text = _root.getTextColorByStars(sexColorIndex) + (string)userinfo["nickname"];

        Viewer.Level.text = userinfo["level"];
        Viewer.VipLevel.text = userinfo["vip"];
        Viewer.Coin.text = userinfo["copper"];
        Viewer.Gold.text = userinfo["gold"];
        Viewer.HeroSoul.text = (string)userinfo["herosoul"];
        Viewer.JadeSoul.text = (string)userinfo["jadesoul"];
        Viewer.Power.text = userinfo["strength"];

        float max = userinfo["maxexp"].AsFloat;
        int cur = userinfo["exp"].AsInt;
        Viewer.Exp.text = cur + "/" + max;

        Viewer.ExpProgress.value = cur / max;
    }
}
