using UnityEngine;
using SimpleJSON;

/// <summary>
/// Client check with the main server, then the account login (own-account screen, or the phone SDK).
/// </summary>
public class StateMainServerStep1 : StateBase {
	public override void run() {
		// The login screens start from the background alone.
		_root.MVCManagerInc.add_control_json(JSONNode.Parse("[\"C_BackGround\"]"));
		http("public/init/", _root.NetDataPackInc.main_server_step_1());
	}

	public override void response(string route, JSONNode reply) {
		int code = reply["code"].AsInt;
		if(code == 0) {
			if(Application.platform != RuntimePlatform.Android) {
				_root.MVCManagerInc.add_control("C_SelfLogin", new C_SelfLogin());
			} else if(EldaRaSDK.IsLogined) {
				_root.SM.change(typeof(StateMainServerStep2));
			} else {
				// The SDK's token callback runs this state again (SM.run).
				EldaRaSDK.initEldaRaSDK();
				EldaRaSDK.getDeviceInfo();
				EldaRaSDK.loginEldaRaSDK();
			}
		} else if(code == 1100) {
			C_CommonTipsPanel panel = _root.showTipsPanel(M_CommonTipsPanel.PanelType.Upgrade, _root.getLanguageByCode(code));
			panel.Modeler.setUrl(reply["content"]["url"]);
		} else if(code == 1101) {
			_root.showTipsPanel(M_CommonTipsPanel.PanelType.Maintain, _root.getLanguageByCode(code));
		} else {
			fail(code);
		}
	}
}
