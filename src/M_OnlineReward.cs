using UnityEngine;
using SimpleJSON;

/// <summary>
/// Online-time gift popup: the gift's rewards and its countdown; the claim (37-2) answers with the
/// rewards and the next gift, which M_PeopleInfo takes over.
/// </summary>
public class M_OnlineReward : ModelBase {

	public V_OnlineReward Viewer;
	public C_OnlineReward Controler;

	private JSONNode giftInfo;
	private int leftTime;

	public void init() {
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		Viewer.ReceiveBtn.onClick.Add(new EventDelegate(this, "on_receive_click", new EventData(this, null)));
		EventCenter.instance().asyn_add(this, "Php_37_2");
	}

	public void Destroy() {
		EventCenter.instance().remove(this, "Php_37_2");
	}

	private void on_close_click() {
		_root.MVCManagerInc.del_control("C_OnlineReward");
	}

	/// <summary>
	/// gift holds rewarddata "type|id|count,..."; time is one second more than is left, as the first
	/// tick takes one off at once.
	/// </summary>
	public void passRewardInfo(JSONNode gift, int time) {
		giftInfo = gift;
		leftTime = time;
		foreach (string data in ((string)gift["rewarddata"]).Split(',')) {
			Transform icon = Instantiate(Viewer.RewardItem) as Transform;
			icon.parent = Viewer.Grid.transform;
			icon.localPosition = Vector3.zero;
			icon.localScale = Vector3.one;
			C_CommonIcon newer = new C_CommonIcon();
			newer.Build(icon.gameObject, transform);
			newer.Modeler.setRewardInfo(data);
		}
		Viewer.Grid.Reposition();
		InvokeRepeating("timeCount", 0, 1);
	}

	private void timeCount() {
		if (--leftTime > 0) {
			Viewer.LeftTime.text = StringUtil.getFormatTime(leftTime);
		} else {
			Viewer.LeftTime.text = "可领取";
			CancelInvoke("timeCount");
		}
	}

	private void on_receive_click() {
		if (leftTime > 0) {
			SceneConfig.instance().show_systemTips("领取时间未到");
			return;
		}
		JSONNode send = new JSONClass();
		send["code"] = "37-2";
		send["data"] = new JSONClass();
		send["data"]["id"] = giftInfo["id"];
		_root.NetProxyInc.send_to_socket_php(send, true);
	}

	/// <summary>
	/// The reward window hangs on the UI root, so it stays when this popup closes.
	/// </summary>
	private void Php_37_2(EventData e) {
		JSONNode json = e.Data as JSONNode;
		RewardData reward = new RewardData();
		reward.init(_root, json["content"]["rewards"]);
		_root.RefreshPurse(json["content"]["purse"]);

		Transform rewardMC = Instantiate(Viewer.rewardMC) as Transform;
		rewardMC.parent = SceneConfig.instance().NGUIRoot;
		rewardMC.localPosition = Vector3.zero;
		rewardMC.localScale = Vector3.one;
		C_RewardWindow ctl = new C_RewardWindow();
		_root.MVCManagerInc.add_control("C_RewardWindow", ctl);
		ctl.Build(rewardMC.gameObject, SceneConfig.instance().Model);
		ctl.Modeler.setInfo(reward);
		on_close_click();
	}
}
