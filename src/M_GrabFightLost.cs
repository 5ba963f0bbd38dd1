/*
 * Drives the lost-fight result window. init binds eight buttons to one on_click dispatcher keyed
 * by name and registers asynchronous listeners for the squad view reply. getFileContent reads the
 * selected point from the battle proxy model to learn the opponent's user_id. The FriendTeam path
 * sends request 18-20 and hides the battle and this window. The reply, or its error, goes through
 * a one-shot flag that closes the squad view and restores the battle and this window.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class M_GrabFightLost : ModelBase {
	public V_GrabFightLost	Viewer = null;
	public C_GrabFightLost	Controler = null;
	private JSONNode SelectPointData;
	private int user_id;
	/// <summary>
	/// Set only when this window sends its own 18-20 request, so replies it did not ask for are
	/// ignored, and cleared on the first reply so a reply is handled only once.
	/// </summary>
	private bool viewOtherSquadListen = false;

	public void init()
	{
		Viewer.WeaponStrengthen.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"WeaponStrengthen")));
		Viewer.RoleStrengthen.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"RoleStrengthen")));
		Viewer.GetNewRole.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"GetNewRole")));
		Viewer.RaisePet.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"RaisePet")));	
		Viewer.FriendTeam.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"FriendTeam")));
		Viewer.FightReport.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"FightReport")));			
		Viewer.FightReplay.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"FightReplay")));
		Viewer.Comfirm.onClick.Add(new EventDelegate(this, "on_click",new EventData(this,"Comfirm")));

		
		// Listeners for the squad view reply.
		EventCenter.instance().asyn_add(this,"Php_18_20");//获得查看阵型协议
		EventCenter.instance().asyn_add(this,"Php_18_20_error");//获得查看阵型协议-- 错误

		
	}
	
	public void getFileContent(JSONNode data)
	{
		// The battle proxy model must already be registered, or the selected point cannot be read
		// here.
		SelectPointData = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).SelectPointData;
		SetInfo();
	}
	//	盗用战斗起的接口上面C_BattleProxy
	
	public void SetInfo()
	{
		user_id = SelectPointData["send_user_id"].AsInt;		
		// For user_id 900001 the FriendTeam button is disabled and tinted blue, so it cannot start
		// a squad view.
		if (user_id == 900001)
		{
			UIButton uiBtn = this.Viewer.FriendTeam.GetComponent("UIButton") as UIButton;
		   	UISprite btnSprite = this.Viewer.FriendTeam.GetComponent("UISprite") as UISprite;
			uiBtn.enabled = false;
			btnSprite.color = new Color(0,0,1);	
		}
	}
	
	public void on_click(EventData e)
	{
		
		// Dispatches on the name bound in init; RaisePet, FightReport and FightReplay only show a
		// tip, and GetNewRole opens its window only when the system check passes.
		switch(e.Name)
		{
		    case "WeaponStrengthen":
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["Generals"]);//武将
				break;
			case "RoleStrengthen":
			    _root.MVCManagerInc.add_control_json(_root.MVCConfig["EquipBag"]);
				break;
			case "GetNewRole":
                if (SceneConfig.instance().checkSystemOpen(SystemType.FamousGeneral))
                {
				    _root.MVCManagerInc.add_control_json(_root.MVCConfig["FamousGeneral"]);
                }
				break;
			case "RaisePet":
				SceneConfig.instance().show_systemTips ("功能维护");
				break;
			case "FriendTeam":
				// A user_id of zero or less does nothing, so no request is sent and nothing is
				// hidden.
				if(user_id > 0)
				{
				    checkInfo();
				    _root.MVCManagerInc.hide_control("C_Battle");
					Viewer.Self.SetActive(false);
				}
				break;	
			case "FightReport":
				SceneConfig.instance().show_systemTips ("功能维护");
				break;
			case "FightReplay":
				SceneConfig.instance().show_systemTips ("功能维护");
				break;
			case "Comfirm":
				 _root.MVCManagerInc.add_control_json(_root.MVCConfig["Mineral"]);
				 SceneConfig.instance().PlayMainAudio();
				break;
		}
	}
	
	private void checkInfo()
	{
		viewOtherSquadListen = true;
		JSONNode JsonData = new JSONClass();
		JsonData["code"] = "18-20";
		JsonData["data"] = new JSONClass();
		// The id is sent as a string, not as an int field.
		JsonData["data"]["user_id"] = user_id + string.Empty;
		_root.NetProxyInc.send_to_socket_php(JsonData, true);
	}
	
	public void Php_18_20(EventData e)
	{
		if (viewOtherSquadListen == false)
		return;
    	viewOtherSquadListen = false;
    	
    	C_Squad viewOtherSquadControler = new C_Squad();
    	// The squad view is built before its data is set, and the confirm callback brings the
    	// battle back once the view closes.
    	viewOtherSquadControler.BuildViewOtherSquad();
    	viewOtherSquadControler.ViewOtherModeler.initData(e.Data as JSONNode);
    	viewOtherSquadControler.ViewOtherModeler.confirm = onViewOtherSquadClose;
	}
	
	private void onViewOtherSquadClose()
	{
		// A new C_Battle is registered, then this window is shown again, undoing what the
		// FriendTeam click hid.
		C_Battle BattleControler = new C_Battle();
		_root.MVCManagerInc.add_control("C_Battle", BattleControler);
		Viewer.Self.SetActive(true);
	}
	
	public void Php_18_20_error(EventData e)
	{
		if (viewOtherSquadListen == false)
		return;
		viewOtherSquadListen = false;
		// On error the battle and this window are restored directly, since no squad view opens.
		onViewOtherSquadClose();
	}		
	
	public void Destroy()
	{
		// Unregisters the Php_18_20 listener that init added.
		EventCenter.instance().remove(this,"Php_18_20");
	}

		
	
}
