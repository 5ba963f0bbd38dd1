/*
 * Model for the level-up popup. init registers the confirm handler and fills the view from the
 * current level and the level stored before the level-up. Confirming removes the C_LevelUp control
 * and asks the scene config to check for newly opened systems.
 */
using System.Collections;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class M_LevelUp : ModelBase
{

	public V_LevelUp Viewer;
	public C_LevelUp Controler;
	
	public void init() {
		// UI Listener
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_ConfirmBtn_Click", new EventData(this, null)));

		initInfo();
    }

	// Confirm Button Clicked
	public void on_ConfirmBtn_Click(EventData e) {
		_root.MVCManagerInc.del_control( "C_LevelUp" );
		SceneConfig _sceneConfig = SceneConfig.instance();
		_sceneConfig.checkShowNewSystem();
	}
	
	private void setLineupTips(int lineupNum) {
		Viewer.LineupTips.text = "上阵精灵人数达到："+lineupNum;
	}
	
	private void initInfo()
	{
		int myLevel = _root.UserInfo["level"].AsInt;
		int lastLevel = _root.lastLevel;
		Viewer.Level.text = myLevel.ToString();

		// Only the first threshold crossed is shown; e.g. lastLevel 4 and myLevel 12 crosses both
		// 5 and 12, but the branch for 5 wins, so the tip shows 3.
		if (lastLevel < 2 && myLevel >= 2) {
			setLineupTips(2);
		} else if (lastLevel < 5 && myLevel >= 5) {
			setLineupTips(3);
		} else if (lastLevel < 12 && myLevel >= 12) {
			setLineupTips(4);
		} else if (lastLevel < 16 && myLevel >= 16) {
			setLineupTips(5);
		} else if (lastLevel < 22 && myLevel >= 22) {
			setLineupTips(6);
		} else {
			Viewer.LineupTips.gameObject.SetActive(false);
		}
		
		// The reward object appears only above level 5, so level 5 itself hides it.
		if (myLevel > 5) {
			Viewer.LevelRewardObj.SetActive(true);
		} else {
			Viewer.LevelRewardObj.SetActive(false);
		}
		
		
		// Sends code 11-4 with empty data once the view is filled.
		SimpleJSON.JSONNode resJson1 = new SimpleJSON.JSONClass();
		resJson1["code"] = "11-4";
		resJson1["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(resJson1, false);
	}
}
