using UnityEngine;
using SimpleJSON;

/// <summary>
/// Mails of the flying-dragon fights ("flying/..." actions), shown as mail rows in mineral mode:
/// their report button replays with IsMinera 1.
/// </summary>
public class M_MineralMail : ModelBase {
	public V_MineralMail Viewer;
	public C_MineralMail Controler;
	
	public void init()
	{
		Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_closeBtn_click", new EventData(this)));
		// The rows' report button goes through the battle proxy.
		_root.MVCManagerInc.add_control("C_BattleProxy", new C_BattleProxy());
		EventCenter.instance().asyn_add(this, "Php_21_1");
		
		JSONNode jsonData = new JSONClass();
		jsonData["code"] = "21-1";
		jsonData["data"] = new JSONClass();
		jsonData["data"]["type"] = "fight";
		_root.NetProxyInc.send_to_socket_php(jsonData, true);
	}
	
	public void Php_21_1(EventData e)
	{
		JSONArray list = (e.Data as JSONNode)["content"]["maillist"] as JSONArray;
		for (int i = 0; i < list.Count; i++) {
			string action = list[i]["action"];
			if (action == null || !action.StartsWith("flying/"))
				continue;
			Transform mc = Instantiate(Viewer.MailItem) as Transform;
			mc.parent = Viewer.Grid.transform;
			mc.localPosition = Vector3.zero;
			mc.localScale = Vector3.one;
			C_MailItem item = new C_MailItem();
			item.Build(mc.gameObject, transform);
			item.Modeler.setInfo(list[i], 1);
		}
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
	}
	
	public void on_closeBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_MineralMail");
	}
}
