/*
 * setinfo keeps the guard's user id, the flying id and the location it was shown for. The grab
 * click sends those three in a 29-9 request to a newly registered C_BattleProxy, so setinfo must
 * run before the button is pressed.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// One guard of a dragon; the row is [user_id, nickname, level, hero_id]. Its button starts the
/// grab-guard battle (29-9) against this guard.
/// </summary>
public class M_headItem : ModelBase {
	public V_headItem Viewer;
	public C_headItem Controler;
	
	private int user_id;
	private int flying_id;
	private int location;
	
	public void init()
	{
		Viewer.grabBtn.onClick.Add(new EventDelegate(this, "on_grabBtn_click", new EventData(this)));
	}
	
	public void setinfo(JSONArray row, int _flying_id, int cur_location, int fight_id)
	{
		user_id = row[0].AsInt;
		flying_id = _flying_id;
		location = cur_location;
		Viewer.nickname.text = row[1];
		Viewer.level.text = "Lv." + (string)row[2];
		// The icon is that of the hero sample with the row's hero id.
		Viewer.icon.spriteName = _root.heroService.LoadSampleById(row[3]).getHeroIcon();
	}
	
	public void on_grabBtn_click(EventData e)
	{
		C_BattleProxy battleProxy = new C_BattleProxy();
		// The proxy is registered under this name first, because send reaches it only by that
		// name.
		_root.MVCManagerInc.add_control("C_BattleProxy", battleProxy);
		JSONNode jsonSend = new JSONClass();
		jsonSend["code"] = "29-9";
		jsonSend["round"].AsInt = 1;
		jsonSend["flying_id"].AsInt = flying_id;
		jsonSend["location"].AsInt = location;
		jsonSend["send_user_id"].AsInt = user_id;
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", jsonSend);
	}
}
