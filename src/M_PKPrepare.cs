/*
 * Shows the wait before the championship opens and hands over to another screen once the server
 * reports a different stage. init wires the buttons, subscribes to the 34-1 reply and push, fills
 * the purse labels and sends the first 34-1. Each reply either replaces the screen or sets the
 * countdown and the champion. remainTime is set by Php_34_1 and lowered each second by timerCount,
 * which asks for 34-1 again at zero, so the screen keeps asking until the status moves past
 * prepare.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Screen before the championship opens: countdown to the opening and the reigning champion. Once
/// 34-1 reports another status it hands over to that stage's screen.
/// </summary>
public class M_PKPrepare : ModelBase {
	public V_PKPrepare Viewer;
	public C_PKPrepare Controler;

	/// <summary>
	/// Seconds until opening, as last reported by 34-1 and then counted down locally.
	/// </summary>
	private int remainTime;

	public void init() {
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));
		Viewer.PKExplainBtn.onClick.Add(new EventDelegate(this, "on_PKExplainBtn_click", new EventData(this, null)));
		Viewer.PKSilverPoolBtn.onClick.Add(new EventDelegate(this, "on_PKSilverPoolBtn_click", new EventData(this, null)));
		Viewer.PKRewardsBtn.onClick.Add(new EventDelegate(this, "on_PKRewardsBtn_click", new EventData(this, null)));
		Viewer.EnteringBtn.onClick.Add(new EventDelegate(this, "on_EnteringBtn_click", new EventData(this, null)));

		EventCenter.instance().asyn_add(this, "Php_34_1");
		EventCenter.instance().asyn_add(this, "Socket_34_1");

		JSONNode info = _root.UserInfo;
		Viewer.Strength.text = info["strength"];
		Viewer.Copper.text = info["copper"];
		Viewer.Gold.text = info["gold"];
		RequestPKInfo();
	}

	public void RequestPKInfo() {
		JSONNode pms = new JSONClass();
		pms["code"] = "34-1";
		pms["data"] = string.Empty;
		// The opening call, the entry button, the socket push and the end of the countdown all
		// come through here, so every status change arrives through Php_34_1.
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}

	public void on_ReturnBtn_click(EventData e) {
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
	}

	public void on_PKExplainBtn_click(EventData e) {
		_root.MVCManagerInc.add_control("C_PKDescription", new C_PKDescription());
	}

	public void on_PKSilverPoolBtn_click(EventData e) {
		_root.MVCManagerInc.add_control("C_PKSilverPool", new C_PKSilverPool());
	}

	public void on_PKRewardsBtn_click(EventData e) {
		_root.MVCManagerInc.add_control("C_PKRewards", new C_PKRewards());
	}

	public void on_EnteringBtn_click(EventData e) {
		// While the countdown runs, a tip says the contest has not begun; otherwise the status is
		// asked again, so a reply past prepare switches screens.
		if(remainTime > 0) {
			SceneConfig.instance().show_systemTips("擂台争霸尚未开始，请稍后再来");
		} else {
			RequestPKInfo();
		}
	}

	public void Socket_34_1(EventData e) {
		RequestPKInfo();
	}

	//34-1
	public void Php_34_1(EventData e) {
		JSONNode pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];
		string status = pkInfo["status"];
		// final32 opens sign-up, final16, final08 and final04 open the bracket, and any status
		// other than prepare opens the finished screen; only prepare falls through to the
		// countdown.
		if(status == "final32") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKSignup"]);
			return;
		} else if(status == "final16" || status == "final08" || status == "final04") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
			return;
		} else if(status != "prepare") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
			return;
		}
		remainTime = pkInfo["remainseconds"].AsInt;
		Viewer.CompeteLeftOpenTime.text = StringUtil.getFormatTime(remainTime);
		// The IsInvoking check keeps repeated replies from starting a second timer. Example:
		// remainseconds 3 shows 3, then ticks to 2, 1 and 0, where timerCount stops and asks
		// again; a reply of 0 starts no timer.
		if(remainTime > 0 && !IsInvoking("timerCount")) {
			InvokeRepeating("timerCount", 1, 1);
		}

		JSONNode championUserInfo = (e.Data as JSONNode)["content"]["championuserinfo"];
		string stringInfo = championUserInfo;
		// The champion node is compared by its text; when it reads null the label says there is no
		// champion and the portrait is left as it was.
		if(stringInfo == "null") {
			Viewer.ChampionNameLevel.text = "暂无擂主";
			return;
		}
		JSONNode userinfo = championUserInfo["userinfo"];
		Viewer.ChampionNameLevel.text = userinfo["nickname"] + " lv." + userinfo["level"];
		Viewer.ChampionPic.mainTexture = SceneConfig.instance().LoadTexture(userinfo["gender"].AsInt == 1 ? "DialogHead/quan_jiang_nanzhu" : "DialogHead/quan_jiang_nvzhu");
	}

	/// <summary>
	/// Counts down to the opening, then asks for the status again.
	/// </summary>
	private void timerCount() {
		remainTime--;
		Viewer.CompeteLeftOpenTime.text = StringUtil.getFormatTime(remainTime);
		if(remainTime <= 0) {
			CancelInvoke("timerCount");
			RequestPKInfo();
		}
	}

	public void Destroy() {
		EventCenter.instance().remove(this, "Php_34_1");
		EventCenter.instance().remove(this, "Socket_34_1");
		SceneConfig.instance().ReleaseTexture();
	}
}
