/*
 * Shows one mystery-layer entry with a cooldown countdown and a challenge button that starts a
 * battle request by army name. init must run before setInfo because it assigns _root, which the
 * query in setInfo uses.
 */
using SimpleJSON;
using UnityEngine;

public class TrialMysteryItem : ModelBase {
    public UISprite nation;
    public UILabel challengeTimes;
    public UILabel leftTime;
    public MVCEventTrigger challengeBtn;
    private int coolTime;
    private int armyId;
    private string armyName;
    public MainCore root;

    public void init() {
        challengeBtn.onClick.Add(new EventDelegate(this, "on_click", null));
        EventCenter.instance().asyn_add(this, "Php_33_7");
        _root = SceneConfig.instance()._root;
    }

    /// <summary>
    /// A cooldown of 0 shows 00:00:00 at once; otherwise a one-second tick counts down. The army
    /// name comes from the last matching sg_army row.
    /// </summary>
    public void setInfo(int _armyId, int _challengeTimes, int _leftTime) {
        armyId = _armyId;
        challengeTimes.text = _challengeTimes.ToString();
        coolTime = _leftTime;
        if (coolTime == 0) {
            leftTime.text = "00:00:00";
        } else {
            InvokeRepeating("TimerCount", 0, 1);
        }
        string sql = "SELECT * FROM sg_army WHERE id="+_armyId;
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        int i = 0;
        while (qr.Step()) {
            armyName = qr.GetString("name");
            i++;
        }
    }

    public void destroy() {
        DestroyImmediate(this.gameObject);
    }

    void on_click() {
        JSONNode proxy = new JSONClass();
        proxy["code"] = "33-7";
        proxy["round"].AsInt = 1;
        proxy["name"] = armyName;
        _root.MVCManagerInc.send("C_BattleProxy", "get_data", proxy);
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }

    /// <summary>
    /// Each tick shows the value and then decrements it, so 3 displays 3, 2, 1 and then 00:00:00 on
    /// the fourth tick, where all invokes on this component stop.
    /// </summary>
    void TimerCount() {
        if (coolTime <= 0) {
            leftTime.text = "00:00:00";
            CancelInvoke();
        } else {
            leftTime.text = StringUtil.getFormatTime(coolTime);
        }
        coolTime--;
    }
}
