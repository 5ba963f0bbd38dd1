/*
 * Guild message board. Init registers the 36-10 and 36-11 replies, requests the message list and
 * hides the hall with status 7. Sending posts the trimmed input as 36-11. Both replies carry the
 * full list, so setList rebuilds every row each time.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildMessage : ModelBase
{
	public V_GuildMessage Viewer;
	public C_GuildMessage Controler;
	private List<GuildMessageItem> itemList = new List<GuildMessageItem>();

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_10");
		EventCenter.instance().asyn_add(this, "Php_36_11");
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		Viewer.SendBtn.onClick.Add(new EventDelegate(this, "on_send_click", new EventData(this, null)));
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-10";
		messageBody["data"] = new JSONClass();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(7);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildMessage");
	}

	private void on_send_click()
	{
		// Whitespace-only input counts as empty and is rejected locally.
		string content = Viewer.MessageInput.value.Trim();
		if(content == string.Empty)
		{
			SceneConfig.instance().show_systemTips("留言内容不能为空");
			return;
		}
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-11";
		messageBody["data"] = new JSONClass();
		messageBody["data"]["content"] = content;
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
	}

	//留言列表
	private void Php_36_10(EventData e)
	{
		setList((e.Data as JSONNode)["content"]["teammessagelist"] as JSONArray);
	}

	//留言成功
	private void Php_36_11(EventData e)
	{
		JSONNode node = e.Data as JSONNode;
		// The input is cleared only when the 36-11 reply arrives, so text stays in the box if no
		// reply comes.
		Viewer.MessageInput.value = string.Empty;
		setList(node["content"]["teammessagelist"] as JSONArray);
	}

	private void setList(JSONArray list)
	{
		// Old rows are destroyed before the new list is built.
		for(int i=0; i<itemList.Count; i++)
		{
			itemList[i].Destroy();
		}
		itemList.Clear();
		for(int i=0, len = list.Count; i<len; i++)
		{
			Transform tf = UnityEngine.Object.Instantiate(Viewer.MessageItem) as Transform;
			tf.parent = Viewer.Grid.transform;
			tf.localPosition = Vector3.zero;
			tf.localScale = Vector3.one;
			GuildMessageItem item = tf.GetComponent<GuildMessageItem>();
			item.initData(list[i]);
			itemList.Add(item);
		}
		Viewer.Grid.Reposition();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_10");
		EventCenter.instance().remove(this, "Php_36_11");
	}
}
