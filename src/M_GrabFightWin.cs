/*
 * Wires the four buttons of a battle result panel to one click handler and registers async
 * handlers for the server's 18-20 reply. getFileContent copies the selected point data from the
 * battle proxy model, then SetInfo caches its sender id and disables the team button for id
 * 900001. Clicking the team button sends an 18-20 request and hides the battle control and this
 * panel. A reply opens a squad view whose confirm callback restores them, and an error reply
 * restores them at once.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GrabFightWin : ModelBase {
    public V_GrabFightWin Viewer;
    public C_GrabFightWin Controler;
    private JSONNode SelectPointData;
    private int user_id;
    /// <summary>
    /// Set when an 18-20 request is sent and cleared by whichever reply handler runs first, so
    /// replies to requests this panel did not make are ignored.
    /// </summary>
    private bool viewOtherSquadListen = false;
	public M_GrabFightWin () {
	}

    public void init() {
        Viewer.FriendTeam.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "FriendTeam")));
        Viewer.Replay.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Replay")));
        Viewer.Report.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Report")));
        Viewer.Comfirm.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Comfirm")));
        // Handlers are bound by method name, so these strings must match the Php_18_20 and
        // Php_18_20_error method names below.
        EventCenter.instance().asyn_add(this, "Php_18_20");
        EventCenter.instance().asyn_add(this, "Php_18_20_error");
    }

    public void getFileContent(JSONNode data) {
        // The C_BattleProxy model must already hold SelectPointData, because SetInfo reads
        // send_user_id from it straight away.
        SelectPointData = ((M_BattleProxy)_root.MVCManagerInc.get_model("C_BattleProxy")).SelectPointData;
        SetInfo();
    }

    public void SetInfo() {
        user_id = SelectPointData["send_user_id"].AsInt;
        // For sender id 900001 the team button is disabled and tinted blue, and on_click also
        // refuses that id.
        if (user_id == 900001) {
            UIButton button = Viewer.FriendTeam.GetComponent("UIButton") as UIButton;
            UISprite sprite = Viewer.FriendTeam.GetComponent("UISprite") as UISprite;
            button.enabled = false;
            sprite.color = new Color(0, 0, 1);
        }
    }

    public void on_click(EventData e) {
        switch (e.Name) {
            case "FriendTeam":
                // A missing send_user_id reads as 0 through AsInt, so both 0 and 900001 leave the
                // click with no effect.
                if (user_id > 0 && user_id != 900001) {
                    this.checkInfo();                    
                    _root.MVCManagerInc.hide_control("C_Battle");                    
                    Viewer.Self.SetActive(false);
                }
                
                break;
            case "Replay":
                SceneConfig.instance().show_systemTips("功能维护");
                break;
            case "Report":
                SceneConfig.instance().show_systemTips("功能维护");
                break;
            case "Comfirm":
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["Mineral"]);
                SceneConfig.instance().PlayMainAudio();
                break;
        }
    }

    void checkInfo () {
        viewOtherSquadListen = true;
        JSONNode otherSquadData = new JSONClass();
        otherSquadData["code"] = "18-20";
        otherSquadData["data"] = new JSONClass();
        // The user id is sent as a string, for example 42 becomes "42".
        otherSquadData["data"]["user_id"] = user_id + string.Empty;

        _root.NetProxyInc.send_to_socket_php(otherSquadData, true);
    }

    public void Php_18_20 (EventData e) {
        if (!viewOtherSquadListen) {
            return;
        }
        viewOtherSquadListen = false;
        C_Squad ControlerView = new C_Squad();
        ControlerView.BuildViewOtherSquad();
        // The reply payload arrives in e.Data and is passed on as a JSONNode.
        ControlerView.ViewOtherModeler.initData(e.Data as JSONNode);
        // When the squad view is confirmed, the battle control and this panel are restored.
        ControlerView.ViewOtherModeler.confirm = onViewOtherSquadClose;
    }

    public void Php_18_20_error (EventData e) {
        if (!viewOtherSquadListen) {
            return;
        }
        viewOtherSquadListen = false;
        onViewOtherSquadClose();
        
    }

    void onViewOtherSquadClose () {
        // A new C_Battle instance is registered rather than the hidden one being shown again.
        C_Battle ControlerView = new C_Battle();
        _root.MVCManagerInc.add_control("C_Battle", ControlerView);
        Viewer.Self.SetActive(true);
    }

    public void Destroy() {
        EventCenter.instance().remove(this, "Php_18_20");
    }
}
