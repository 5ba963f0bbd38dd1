using UnityEngine;

public class M_GuildInput : ModelBase
{
	public V_GuildInput Viewer;
	/// <summary>
	/// C_GuildInput, C_ChangegGuildPassword or C_GuildPasswordValid; its name is its registration key.
	/// </summary>
	public C_GuildInput Controler;
	public delegate void ConfirmCallBack(string text);
	/// <summary>
	/// Gets the trimmed text on confirm, before the dialog closes.
	/// </summary>
	public ConfirmCallBack confirm;
	private int type;

	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_confirm_click", new EventData(this, null)));
	}

	/// <summary>
	/// type 1 guild notice, 3 new guild password, 5 guild password check.
	/// </summary>
	public void setInfo(string text, int _type)
	{
		type = _type;
		Viewer.Input.value = text;
		if(type == 1)
		{
			Viewer.Title.text = "军团公告";
		}
		else if(type == 3)
		{
			Viewer.Title.text = "修改军团密码";
		}
		else
		{
			Viewer.Title.text = "请输入军团密码";
		}
	}

	private void on_confirm_click()
	{
		string text = Viewer.Input.value.Trim();
		if(text == string.Empty)
		{
			SceneConfig.instance().show_systemTips(type == 1 ? "公告不能为空" : "密码不能为空");
			return;
		}
		if(confirm != null)
		{
			confirm(text);
		}
		on_close_click();
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.del_control(Controler.name);
	}

	public void Destroy()
	{
		confirm = null;
	}
}
