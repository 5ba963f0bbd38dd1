using UnityEngine;
using SimpleJSON;

/// <summary>
/// Money tree: the activity copy 300001, fought through the battle proxy; the more damage, the
/// more copper (the battle shows the money-tree panel).
/// </summary>
public class M_MoneyTree : ModelBase {
	public V_MoneyTree Viewer;
	public C_MoneyTree Controler;

	public void init() {
		Viewer.BackBtn.onClick.Add(new EventDelegate(this, "on_BackBtn_click", new EventData(this)));
		Viewer.FightBtn.onClick.Add(new EventDelegate(this, "on_FightBtn_click", new EventData(this)));
		Viewer.RewardBtn.onClick.Add(new EventDelegate(this, "on_RewardBtn_click", new EventData(this)));
	}

	public void on_BackBtn_click(EventData e) {
		_root.MVCManagerInc.del_control("C_MoneyTree");
	}

	public void on_RewardBtn_click(EventData e) {
		_root.MVCManagerInc.add_control("C_MoneyTreeRewards", new C_MoneyTreeRewards());
	}

	public void on_FightBtn_click(EventData e) {
		_root.MVCManagerInc.add_control("C_BattleProxy", new C_BattleProxy());
		JSONNode data = new JSONClass();
		data["code"] = "17-4";
		data["round"].AsInt = 1;
		data["activitycopy_id"] = "300001";
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", data);
	}
}
