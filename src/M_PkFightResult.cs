/*
 * Shows who won and lost a finished fight, and on confirm returns the player to the championship
 * screen for the current stage. getFileContent fills names and win/lose marks from a 34-2
 * response, or otherwise from the SelectPointData kept by the battle proxy. The confirm button
 * restores the main audio and sends 34-1. Php_34_1 chooses the screen from the stage status. When
 * the championship id still matches the stored request, it also uses the proxy's click type.
 */
using UnityEngine;
using SimpleJSON;

public class M_PkFightResult:ModelBase {
	public V_PkFightResult Viewer;
	public C_PkFightResult Controler;
	private JSONNode pkInfo;
	
	public void init() {
		Viewer.SureBtn.onClick.Add(new EventDelegate(this,"on_click", new EventData(this, null)));
		
		EventCenter.instance().asyn_add(this, "Php_34_1");
		playMusicOrNot();
	}
	
	public void Destroy() {
		EventCenter.instance().remove(this, "Php_34_1");
	}
	
	public void on_click(EventData e) {
		SceneConfig.instance().PlayMainAudio();
		JSONNode pms = new JSONClass();
		pms["code"] = "34-1";
		pms["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}
	
	public void getFileContent(JSONNode data) {
		// SelectPointData holds what was last sent through the battle proxy. For a sign-up fight
		// that is the 34-2 payload built in M_PKSignup.
		JSONNode defaultData = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).SelectPointData;
		string type = data["requestcode"];
		if(type == "34-2") {
			int clickIndex = defaultData["data"]["index"].AsInt;
			
			JSONNode userList = data["content"]["battleuserlist"];
			Viewer.LeftName.text = userList[0]["userinfo"]["nickname"];
			Viewer.RightName.text = userList[1]["userinfo"]["nickname"];
			string attackerAndDefender = data["content"]["reporter"]["result"];
			
			// userList[0] is shown on the left. A result of "defender" means the right side won,
			// and any other value means the left side won.
			if(attackerAndDefender == "defender") {
				Viewer.LeftLose.active = true;
				Viewer.RightWin.active = true;
			}else {
				Viewer.LeftWin.active = true;
				Viewer.RightLose.active = true;
			}
		} else {
			Viewer.LeftName.text = defaultData["attackerinfo"]["nickname"];
			Viewer.RightName.text = defaultData["defenderinfo"]["nickname"];
			// Winner 0 marks the left side as winner and 1 the right. Any other value shows no
			// marks.
			if(defaultData["winner"].AsInt == 0) {
				Viewer.LeftWin.active = true;
				Viewer.RightLose.active = true;
			}else if( defaultData["winner"].AsInt == 1) {
				Viewer.LeftLose.active = true;
				Viewer.RightWin.active = true;
			}
		}
	}
	
	//34-1
	public void Php_34_1(EventData e) {
		pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];
		string currentState = pkInfo["status"];
		int currentPKId = pkInfo["id"].AsInt;
		JSONNode defaultData = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).SelectPointData;
		int type = defaultData["reporttype"].AsInt;
		int currentPage = defaultData["currentpage"].AsInt;
		int detailPage = defaultData["detailpage"].AsInt;
		// The championship id from the stored request is compared with the current one to see
		// whether the championship has changed since the fight.
		int clickIndex = defaultData["data"]["championship_id"].AsInt;
		int clickType = (GameObject.Find("BattleProxy").GetComponent("M_BattleProxy") as M_BattleProxy).getClickType();
		
		C_PKReoprt pkReportC = new C_PKReoprt();
		
		// If the ids differ, only the status decides the screen. Statuses not listed open nothing.
		if(currentPKId != clickIndex) {
			switch(currentState) {
			case "final01":
			case "final02":
			case "end":
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
				break;
			case "prepare":
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKPrepare"]);
				break;
			case "final32":
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKSignup"]);
				break;
			case "final16":
			case "final08":
			case "final04":
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
				break;
			}
		}else {
			// -1 and -2 come from the sign-up screen. For -2, after the PKSignup screen is added,
			// the object named "PKSignup" is looked up to switch it to the personal report tab.
			switch(clickType) {
			
			case -2:
			case -1:
				if(currentState == "final01" || currentState == "final02" || currentState == "end") {
					_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
				}else if(currentState == "prepare") {
					_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKPrepare"]);
				}else if(currentState == "final32") {
					_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKSignup"]);
					if(clickType == -2) {
						GameObject.Find("PKSignup").GetComponent<M_PKSignup>().setReportPageView();
					}
				}else if(currentState == "final04" || currentState == "final08" || currentState == "final16") {
					_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
				}
				
				break;
			case 0:
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
				break;
			// Reopens PKDetail on the stored page. setMark(1) is applied only during final16,
			// final08 or final04.
			case 1:
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
				GameObject.Find("PKDetail").GetComponent<M_PKDetail>().setCurrentPage(currentPage);
				if(currentState == "final16" || currentState == "final08" || currentState == "final04") {
					GameObject.Find("PKDetail").GetComponent<M_PKDetail>().setMark(1);
				}
				break;
			// Cases 2 and 3 open the report overlay with the matching type value. A stored
			// reporttype of 1 switches it to the owner's report.
			case 2:
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
				_root.MVCManagerInc.add_control("C_PKReoprt", pkReportC);
				pkReportC.Modeler.setTypeValue(2);
				if(type == 1) {
					pkReportC.Modeler.ownerReport();
				}
				break;
			case 3:
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
				GameObject.Find("PKDetail").GetComponent<M_PKDetail>().setCurrentPage(detailPage);
				_root.MVCManagerInc.add_control("C_PKReoprt", pkReportC);
				pkReportC.Modeler.setTypeValue(3);
				if(type == 1) {
					pkReportC.Modeler.ownerReport();
				}
							
				break;
			}
		}
	}
	
	private void playMusicOrNot() {
		// The result view's UIPlaySound is enabled only when music is turned on.
		bool soundOpened = SceneConfig.instance().PlayMusic;
		if(soundOpened) {
			(Viewer.transform.GetComponent("UIPlaySound") as UIPlaySound).enabled = true;
		}else {
			(Viewer.transform.GetComponent("UIPlaySound") as UIPlaySound).enabled = false;
		}
	}
}
