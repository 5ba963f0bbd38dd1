using UnityEngine;
using SimpleJSON;

/// <summary>
/// Enters the chosen area with the role, then connects the socket (also the reconnect step).
/// </summary>
public class StateMainServerLoginArea : StateBase {
	public override void run() {
		http("account/loginarea", _root.NetDataPackInc.main_server_login_area());
	}

	public override void response(string route, JSONNode reply) {
		int code = reply["code"].AsInt;
		if(code != 0) {
			fail(code);
			return;
		}
		_root.MVCManagerInc.del_control("C_Login");
		_root.MVCManagerInc.del_control("C_CreatRole");
		_root.MVCManagerInc.del_control("C_InviteCode");
		_root.NetProxyInc.start_socket_connect();
	}
}
