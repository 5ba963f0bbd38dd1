/*
 * Lets the leader and vice leader edit the guild notice and the password. Both edits reuse the
 * shared input dialog: type 1 for the notice, type 3 for the password. The dialog's confirm
 * callback sends 36-12 or 36-19, and the replies update GuildInfo and show a tip. Init hides the
 * hall with status 8, and close re-adds the hall before deleting this control.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildManager : ModelBase
{
	public V_GuildManager Viewer;
	public C_GuildManager Controler;

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_12");
		EventCenter.instance().asyn_add(this, "Php_36_19");
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		Viewer.NoticeBtn.onClick.Add(new EventDelegate(this, "on_NoticeBtn_click", new EventData(this, null)));
		Viewer.PasswordBtn.onClick.Add(new EventDelegate(this, "on_PasswordBtn_click", new EventData(this, null)));
		// The notice comes from the cached GuildInfo filled by the hall's 36-2 reply.
		Viewer.Notice.text = _root.GuildInfo["teaminfo"]["intro"];
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(8);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildManager");
	}

	private void on_NoticeBtn_click()
	{
		C_GuildInput ctrl = new C_GuildInput();
		_root.MVCManagerInc.add_control("C_GuildInput", ctrl);
		// Type 1 titles the dialog as the notice and prefills it with the current intro.
		ctrl.Modeler.setInfo(_root.GuildInfo["teaminfo"]["intro"], 1);
		// The callback receives only trimmed, non-empty text, because the dialog rejects empty
		// input itself.
		ctrl.Modeler.confirm = onNoticeConfirm;
	}

	private void onNoticeConfirm(string text)
	{
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-12";
		messageBody["data"] = new JSONClass();
		messageBody["data"]["intro"] = text;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	private void on_PasswordBtn_click()
	{
		// The password needs rank 2, which is stricter than the rank 1 needed to open this screen.
		if(_root.GuildInfo["teammemberinfo"]["rank"].AsInt < 2)
		{
			SceneConfig.instance().show_systemTips("只有团长才能修改密码");
			return;
		}
		C_ChangegGuildPassword ctrl = new C_ChangegGuildPassword();
		_root.MVCManagerInc.add_control("C_ChangegGuildPassword", ctrl);
		// Type 3 with an empty prefill, so the old password is never shown.
		ctrl.Modeler.setInfo(string.Empty, 3);
		ctrl.Modeler.confirm = onPasswordConfirm;
	}

	private void onPasswordConfirm(string pwd)
	{
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-19";
		messageBody["data"] = new JSONClass();
		// The password is sent as MD5.create(pwd), not as typed.
		messageBody["data"]["password"] = MD5.create(pwd);
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//修改公告
	private void Php_36_12(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		// Only teaminfo is replaced; the cached teammemberinfo is kept as it was.
		_root.GuildInfo["teaminfo"] = node["content"]["teaminfo"];
		Viewer.Notice.text = _root.GuildInfo["teaminfo"]["intro"];
		SceneConfig.instance().show_systemTips("修改成功");
	}

	//修改密码
	private void Php_36_19(EventData e)
	{
		// The 36-19 reply's content is not read; only a tip is shown.
		SceneConfig.instance().show_systemTips("密码修改成功");
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_12");
		EventCenter.instance().remove(this, "Php_36_19");
	}
}
