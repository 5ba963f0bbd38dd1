/*
 * Fills one row of a match-report list and replays that match on click. setInfo copies the row's
 * report into labels and win marks. It also builds a 34-7 request in JsonData with the same shape
 * as the one M_PKDetail builds, plus detailpage and reporttype. The click sends the stored type
 * value to C_BattleProxy through setClickType and then the cached request through get_data, so
 * setInfo must run before the button is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class M_PKFightItem:ModelBase
{
	public V_PKFightItem Viewer;
	public C_PKFightItem Controler;

	/// <summary>
	/// Created empty in init and refilled by each setInfo call; this is the request sent on click.
	/// </summary>
	private SimpleJSON.JSONNode JsonData;
	/// <summary>
	/// Click type passed to C_BattleProxy before the replay data.
	/// </summary>
	private int typeValue;
	private int winner;
	private int reportType;
	private int detailPage;

	
	public M_PKFightItem(){}

	public void init()
	{
		Viewer.SeeFightProgress.onClick.Add(new EventDelegate(this, "on_SeeFightProgress_click", new EventData(this, null)));
		JsonData = new SimpleJSON.JSONClass();
	}

	public void Destroy()
	{
	}

	public void on_SeeFightProgress_click(EventData e)
	{
		SimpleJSON.JSONNode _type = new SimpleJSON.JSONClass();
		_type["typevalue"].AsInt = typeValue;
		_root.MVCManagerInc.send("C_BattleProxy", "setClickType",_type);
		_root.MVCManagerInc.send("C_BattleProxy", "get_data",JsonData);
	}

	public void setInfo(SimpleJSON.JSONNode _reportInfo, int _value,int _reportType, int _page)
	{
		typeValue = _value;
		reportType = _reportType;
		detailPage = _page;

		// Race codes from final01 to final32 map to round labels; any other value leaves the
		// previous label text in place.
		string _race = (string)_reportInfo["race"];
		switch(_race){
			case "final01":
				Viewer.FightNum.text = "决赛";
				break;
			case "final02":
				Viewer.FightNum.text = "半决赛";
				break;
			case "final04":
				Viewer.FightNum.text = "4强赛";
				break;
			case "final08":
				Viewer.FightNum.text = "8强赛";
				break;
			case "final16":
				Viewer.FightNum.text = "16强赛";
				break;
			case "final32":
				Viewer.FightNum.text = "32强赛";
				break;
		}
		SimpleJSON.JSONNode _user16Left =  _reportInfo["attackerinfo"];
		SimpleJSON.JSONNode _User16Right =  _reportInfo["defenderinfo"];
		if(_user16Left["gender"].AsInt == 1)
		{
			Viewer.HeadLeft.spriteName = "head_nanzhu";
		}else{
			Viewer.HeadLeft.spriteName = "head_nvzhu";
		}
		if(_User16Right["gender"].AsInt == 1)
		{
			Viewer.HeadRight.spriteName = "head_nanzhu";
		}else{
			Viewer.HeadRight.spriteName = "head_nvzhu";
		}
		Viewer.NameLeft.text = (string)_user16Left["nickname"];
		Viewer.NameRight.text = (string)_User16Right["nickname"];
		// winner is 0 when winner_user_id equals the attacker's id and 1 otherwise, including when
		// both fields are missing and read as 0.
		if(_reportInfo["winner_user_id"].AsInt == _reportInfo["attacker_user_id"].AsInt)
		{
			winner = 0;
			// Win and lose marks are set on both sides each call, so a reused row shows only
			// the current result.
			Viewer.WinLeftT.active = true;
			Viewer.LoseRightT.active = true;
			Viewer.LoseLeftT.active = false;
			Viewer.WinRightT.active = false;
		}else {
			winner = 1;
			Viewer.LoseLeftT.active = true;
			Viewer.WinRightT.active = true;
			Viewer.WinLeftT.active = false;
			Viewer.LoseRightT.active = false;
		}
		JsonData["code"] = "34-7";
		// The reporter id and player details are taken from the report as given, while
		// M_PKDetail's version sends reporter "0".
		JsonData["reporter_id"] = _reportInfo["reporter_id"];
		JsonData["attackerinfo"] = _reportInfo["attackerinfo"];
		JsonData["defenderinfo"] = _reportInfo["defenderinfo"];
		JsonData["winner"].AsInt = winner;
		JsonData["detailpage"].AsInt = detailPage;
		JsonData["reporttype"].AsInt = reportType;
		JsonData["data"] = new SimpleJSON.JSONClass();
		JsonData["data"]["championship_id"] = _reportInfo["championship_id"];
		JsonData["data"]["race"] = _reportInfo["race"];
		JsonData["data"]["attacker_user_id"] = _reportInfo["attacker_user_id"];
		JsonData["data"]["defender_user_id"] = _reportInfo["defender_user_id"];
	}


}
