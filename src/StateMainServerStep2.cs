/*
 * Runs the account side of login after the account is known. A session request is followed by the
 * area list. Register and invite-code commands come in through send. Replies are routed by their
 * request route. A registration that succeeds moves to StateMainServerLoginArea.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Main-server session for the logged-in account, the area list, and role creation (with invite code).
/// </summary>
public class StateMainServerStep2 : StateBase {
	public override void run() {
		_root.MVCManagerInc.del_control("C_SelfLogin");
		http("account/step2", _root.NetDataPackInc.main_server_step_2());
	}

	public override void send(string cmd, string arg) {
		if(cmd == "register") {
			// The nickname is kept in Config so an accepted invite code can resend the
			// registration.
			_root.Config["NickName"] = arg;
			http("account/registerarea", _root.NetDataPackInc.main_server_register_area());
		} else if(cmd == "http_request") {
			http("account/beatcode", _root.NetDataPackInc.main_server_beatcode(arg));
		}
	}

	public override void response(string route, JSONNode reply) {
		int code = reply["code"].AsInt;
		JSONNode content = reply["content"];
		if(code != 0) {
			// A refused registration that asks for an invite code opens that screen. Session and
			// area-list failures raise the login error panel. Any other failure only shows a tip.
			if(route == "account/registerarea" && content["beatcode"].AsBool)
				_root.MVCManagerInc.add_control("C_InviteCode", new C_InviteCode());
			else if(route == "account/step2" || route == "account/arealist")
				fail(code);
			else
				SceneConfig.instance().show_systemTips(_root.getLanguageByCode(code));
			return;
		}
		switch(route) {
		case "account/step2":
			// Account and session ids are stored in Config before the area list is requested.
			_root.Config["AccountId"] = content["account_id"];
			_root.Config["SessionId"] = content["sessionid"];
			http("account/arealist", _root.NetDataPackInc.main_server_get_area_list());
			break;
		case "account/arealist":
			_root.MVCManagerInc.add_control("C_Login", new C_Login());
			_root.MVCManagerInc.send("C_Login", "setAreaList", content);
			break;
		case "account/registerarea":
			_root.Config["UserId"] = content["user_id"];
			_root.SM.change(typeof(StateMainServerLoginArea));
			break;
		case "account/beatcode":
			// With a valid invite code the registration is tried again.
			_root.MVCManagerInc.del_control("C_InviteCode");
			send("register", _root.Config["NickName"]);
			break;
		}
	}
}
