/*
 * Fills one journal row from a JSON entry: content text, the poster's level, a hero icon loaded by
 * hero_id, and the creation time. The time is read as seconds since the Unix epoch and shown in
 * local time with a zero-padded clock.
 */
using UnityEngine;using SimpleJSON;using System;using System.Collections;using System.Collections.Generic;
public class M_JournalItem : ModelBase { 
	public V_JournalItem Viewer;
	public C_JournalItem Controler;
	public double _time;
	public M_JournalItem () { 
	}
	public void init (SimpleJSON.JSONNode _data) { 
		Viewer.des.text = (string)_data ["content"];
		Viewer.level.text = string.Empty + (string)_data ["userinfo"] ["level"];
		Hero HeroData;
		string hero_id = (string)_data ["userinfo"] ["hero_id"];
		HeroData = _root.heroService.LoadSampleById (hero_id);
		Viewer.icon.spriteName = HeroData.getHeroIcon ();
		
		_time = _data ["createtime"].AsDouble;
		// The value is rounded to whole seconds, so createtime 3661.4 becomes 3661 seconds, which
		// is 01:01:01 UTC before conversion to local time.
		DateTime dtime = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds (Math.Round (_time * 1000 / (double)1000)).ToLocalTime ();
		string h = dtime.Hour.ToString ();
		string m = dtime.Minute.ToString ();
		string s = dtime.Second.ToString ();
		// Single-digit parts are padded, so an hour of 7 is shown as "07".
		if(int.Parse(h) < 10){
			h = "0" + h;
		}
		if(int.Parse(m) < 10){
			m = "0" + m;
		}
		if(int.Parse(s) < 10){
			s = "0" + s;
		}
		string _strtime = dtime.Year.ToString()  + "年" + dtime.Month.ToString()  + "月" + dtime.Day.ToString()  + "日  " + h + ":" + m + ":" + s;
		Viewer.time.text = _strtime.ToString ();
	}
}
