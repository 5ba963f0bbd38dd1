/*
 * Drives the championship finals screen. init wires the buttons, registers the 34-1 and 34-4
 * handlers and requests 34-1. Each 34-1 reply stores pkInfo, shows the panels for the status,
 * starts a countdown or a result poll, and fills the bracket slots. When the countdown runs out,
 * bringReslut requests 34-1 again after two seconds, so the screen keeps refreshing until the
 * status changes. pkInfo is shared by setPlayer, getPlayerInfoById and the fight-detail buttons,
 * so those only work after a reply.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

/// <summary>
/// Final stage of the championship (semi-finals, final, result). Slots 0-3 hold the four group
/// winners (final04user), 4-5 the finalists (final02user) and 6 the champion (final01user);
/// fight 0 is slots 0-1, fight 1 slots 2-3 and fight 2 the final.
/// </summary>
public class M_PKOver : ModelBase {
	public V_PKOver Viewer;
	public C_PKOver Controler;

	/// <summary>
	/// The championshipinfo node from the latest 34-1 reply. It is null until the first reply.
	/// </summary>
	private JSONNode pkInfo;
	private string pkStatus;
	/// <summary>
	/// The seconds left in the current stage. timerCount counts this down once per second.
	/// </summary>
	private int remainsTime;
	private int championId;

	public void init() {
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));
		Viewer.PKExplainBtn.onClick.Add(new EventDelegate(this, "on_PKExplainBtn_click", new EventData(this, null)));
		Viewer.PKSilverPoolBtn.onClick.Add(new EventDelegate(this, "on_PKSilverPoolBtn_click", new EventData(this, null)));
		Viewer.PKRewardsBtn.onClick.Add(new EventDelegate(this, "on_PKRewardsBtn_click", new EventData(this, null)));
		Viewer.PKReportBtn.onClick.Add(new EventDelegate(this, "on_PKReportBtn_click", new EventData(this, null)));
		Viewer.PKDetailReviewBtn.onClick.Add(new EventDelegate(this, "on_PKDetailReviewBtn_click", new EventData(this, null)));
		for(int i = 0; i < 3; i++) {
			// The fight index travels as the EventData name string, and on_SeeFightDetails_click
			// parses it back.
			Viewer.SeeFightDetails[i].onClick.Add(new EventDelegate(this, "on_SeeFightDetails_click", new EventData(this, i.ToString())));
		}
		EventCenter.instance().asyn_add(this, "Php_34_1");
		EventCenter.instance().asyn_add(this, "Socket_34_4");
		RequestPKInfo();
	}

	public void RequestPKInfo() {
		JSONNode node = new JSONClass();
		node["code"] = "34-1";
		node["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(node, true);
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

	/// <summary>
	/// Type 2 lets a replay opened from the report list come back to this screen.
	/// </summary>
	public void on_PKReportBtn_click(EventData e) {
		// The class name is used as spelled here, both for the control key and for the type.
		C_PKReoprt module = new C_PKReoprt();
		_root.MVCManagerInc.add_control("C_PKReoprt", module);
		module.Modeler.setTypeValue(2);
	}

	/// <summary>
	/// The group stage bracket; mark 0 makes its Return come back here.
	/// </summary>
	public void on_PKDetailReviewBtn_click(EventData e) {
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
		(_root.MVCManagerInc.get_model("C_PKDetail") as M_PKDetail).setMark(0);
	}

	public void on_SeeFightDetails_click(EventData e) {
		int index = int.Parse(e.Name);
		// Worked example: index 1 gives users = final04user, k = 1, attacker final04user[2],
		// defender final04user[3] and winner final02user[1]. Index 2 gives users = final02user, k
		// = 0, attacker final02user[0], defender final02user[1] and winner final01user[0].
		JSONNode users = index < 2 ? pkInfo["final04user"] : pkInfo["final02user"];
		int k = index < 2 ? index : 0;
		int attackerId = users[k * 2].AsInt;
		int defenderId = users[k * 2 + 1].AsInt;
		int winnerId = index < 2 ? pkInfo["final02user"][index].AsInt : pkInfo["final01user"][0].AsInt;

		JSONNode _jsonData = new JSONClass();
		_jsonData["code"] = "34-7";
		_jsonData["reporter_id"] = "0";
		_jsonData["attackerinfo"] = getPlayerInfoById(attackerId)["userinfo"];
		_jsonData["defenderinfo"] = getPlayerInfoById(defenderId)["userinfo"];
		// A winner value of 0 means the attacker won, and 1 means the defender won.
		_jsonData["winner"].AsInt = attackerId == winnerId ? 0 : 1;
		_jsonData["data"] = new JSONClass();
		_jsonData["data"]["championship_id"].AsInt = championId;
		_jsonData["data"]["race"] = index < 2 ? "final02" : "final01";
		_jsonData["data"]["attacker_user_id"].AsInt = attackerId;
		_jsonData["data"]["defender_user_id"].AsInt = defenderId;

		// Type 0 makes the fight result screen come back here.
		JSONNode _type = new JSONClass();
		// setClickType is sent before get_data, so the type is set when the battle loads.
		_type["typevalue"].AsInt = 0;
		_root.MVCManagerInc.send("C_BattleProxy", "setClickType", _type);
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", _jsonData);
	}

	public void Socket_34_4(EventData e) {
		// A 34-4 socket push moves the player to the prepare screen.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKPrepare"]);
	}

	public void Php_34_1(EventData e) {
		// This stops any countdown from an earlier reply, so a refresh does not leave two timers
		// running.
		CancelInvoke();
		pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];
		championId = pkInfo["id"].AsInt;
		pkStatus = pkInfo["status"];
		remainsTime = pkInfo["remainseconds"].AsInt;

		// Example: status "final02" makes both flags false. CompeteNow then reads 半决赛, and all
		// three detail buttons stay disabled.
		bool semiDone = pkStatus == "final01" || pkStatus == "end";
		bool finalDone = pkStatus == "end";
		Viewer.CompeteNow.gameObject.SetActive(!finalDone && pkStatus != "hidden");
		Viewer.CompeteContinue.gameObject.SetActive(!finalDone && pkStatus != "hidden");
		Viewer.CompeteOver.gameObject.SetActive(finalDone || pkStatus == "hidden");
		Viewer.Champion.gameObject.SetActive(finalDone);
		for(int i = 0; i < 3; i++) {
			(Viewer.SeeFightDetails[i].GetComponent("BoxCollider") as BoxCollider).enabled = i < 2 ? semiDone : finalDone;
		}
		// For "hidden", the bracket slots are left unfilled.
		if(pkStatus == "hidden") {
			(Viewer.CompeteOver.GetComponent("UILabel") as UILabel).text = "擂台争霸尚未开启";
			return;
		}
		if(finalDone) {
			(Viewer.CompeteOver.GetComponent("UILabel") as UILabel).text = "今日擂台争霸已结束";
		} else {
			// Any status other than "final02" that reaches this point is labelled as the final.
			Viewer.CompeteNow.text = pkStatus == "final02" ? "半决赛" : "决赛";
			if(remainsTime > 0) {
				InvokeRepeating("timerCount", 0, 1);
			} else {
				// With no time left, results are polled at once instead of counting down.
				StartCoroutine(bringReslut());
			}
		}

		for(int i = 0; i < 4; i++) {
			setPlayer(i, pkInfo["final04user"][i].AsInt);
		}
		if(semiDone) {
			for(int i = 0; i < 2; i++) {
				setPlayer(4 + i, pkInfo["final02user"][i].AsInt);
				// The pair's left player, final04user[2i], went through if they match
				// final02user[i]. For example, i = 1 compares final04user[2] with final02user[1]
				// for slots 2 and 3.
				setResult(2 * i, pkInfo["final04user"][2 * i].AsInt == pkInfo["final02user"][i].AsInt);
			}
		}
		if(finalDone) {
			setPlayer(6, pkInfo["final01user"][0].AsInt);
			setResult(4, pkInfo["final02user"][0].AsInt == pkInfo["final01user"][0].AsInt);
		}
	}

	private void setPlayer(int slot, int id) {
		// The player's userinfo is looked up by id in final32userlist.
		JSONNode userinfo = getPlayerInfoById(id)["userinfo"];
		Viewer.PlayersName[slot].text = userinfo["nickname"];
		// A gender of 1 picks one head texture, and any other value picks the other.
		Viewer.PlayersPic[slot].mainTexture = SceneConfig.instance().LoadTexture(userinfo["gender"].AsInt == 1 ? "DialogHead/quan_jiang_nanzhu" : "DialogHead/quan_jiang_nvzhu");
	}

	/// <summary>
	/// Marks the pair slot, slot+1: leftWon tells whether the left one went through.
	/// </summary>
	private void setResult(int slot, bool leftWon) {
		Viewer.PlayersWin[slot].gameObject.SetActive(leftWon);
		Viewer.PlayersLose[slot].gameObject.SetActive(!leftWon);
		Viewer.PlayersWin[slot + 1].gameObject.SetActive(!leftWon);
		Viewer.PlayersLose[slot + 1].gameObject.SetActive(leftWon);
	}

	/// <summary>
	/// Searches final32userlist linearly for a matching user_id and returns null when none matches.
	/// </summary>
	private JSONNode getPlayerInfoById(int _id) {
		JSONNode list = pkInfo["final32userlist"];
		for(int i = 0; i < list.Count; i++) {
			if(list[i]["user_id"].AsInt == _id) {
				return list[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Each tick shows the value and then decrements it. Because InvokeRepeating ticks at once,
	/// remainsTime 2 shows 2, 1 and 0, and the fourth tick sees -1 and starts the result poll.
	/// </summary>
	void timerCount() {
		if(remainsTime < 0) {
			CancelInvoke();
			StartCoroutine(bringReslut());
		} else {
			Viewer.LeftTime.text = StringUtil.getFormatTime(remainsTime);
			remainsTime--;
		}
	}

	/// <summary>
	/// Hides the continue panel and shows the calculating label. It then waits two seconds and
	/// re-requests, and the new reply redraws the screen or polls again.
	/// </summary>
	IEnumerator bringReslut() {
		Viewer.CompeteContinue.gameObject.SetActive(false);
		(Viewer.CompeteOver.GetComponent("UILabel") as UILabel).text = "比赛结果计算中...";
		Viewer.CompeteOver.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		RequestPKInfo();
	}

	/// <summary>
	/// Drops both handlers registered in init and releases the textures loaded through SceneConfig,
	/// such as the player heads.
	/// </summary>
	public void Destroy() {
		EventCenter.instance().remove(this, "Php_34_1");
		EventCenter.instance().remove(this, "Socket_34_4");
		SceneConfig.instance().ReleaseTexture();
	}
}
