/*
 * Fills the "new system opened" notice from JSON and, on the Go button, closes the notice and
 * opens the Activity or Home panel for the system, then runs the guide check for it.
 */
using System;
using UnityEngine;
using SimpleJSON;

public class M_NewSystem : ModelBase {
	
	public V_NewSystem Viewer;
	public C_NewSystem Controler;
	
	private SystemType id;
	
	public void init(){
		Viewer.GotoBtn.onClick.Add (new EventDelegate(this, "on_GotoBtn_Click", new EventData(this)));
	}
	
	public void setInfo(JSONNode info){
		// The JSON id is cast straight to SystemType and is used later to choose the destination
		// and the guide.
		id = (SystemType)info["id"].AsInt;
		string name = (string)info["name"];
		string text = "[ffff00]恭喜您开启了[00ffff]【$X$】[ffff00]系统";
		// The $X$ placeholder is replaced with the system name inside the coloured title.
		text = text.Replace("$X$",name);
		Viewer.TitleTips.text = text;
		Viewer.Intro.text = (string)info["intro"];
		Viewer.Icon.spriteName = info["image"].Value;
		Viewer.Icon.MakePixelPerfect();
	}
	
	public void on_GotoBtn_Click(EventData e)
	{
		// The notice control is removed before the next panel is added.
		_root.MVCManagerInc.del_control("C_NewSystem");
		switch (id) {
		case SystemType.Contest:
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);break;
		case SystemType.ActivityCopy:
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);break;
		case SystemType.RobTreasure:
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);break;
		case SystemType.PracticeTower:
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);break;
		// Every id other than the four listed opens Home.
		default:
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);break;
		}
		SceneConfig.instance ().checkGuide( id);
	}
	
}
