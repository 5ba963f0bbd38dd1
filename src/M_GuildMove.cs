/*
 * Guild news screen. Init requests the list once with 36-18 and hides the hall with status 9. Each
 * reply rebuilds the rows as C_MoveItem controls, which are kept in controlList so the next reply
 * or teardown can destroy them.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildMove : ModelBase
{
	public V_GuildMove Viewer;
	public C_GuildMove Controler;
	private List<C_MoveItem> controlList = new List<C_MoveItem>();

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_36_18");
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		JSONNode messageBody = new JSONClass();
		messageBody["code"] = "36-18";
		messageBody["data"] = new JSONClass();
		_root.NetProxyInc.send_to_socket_php(messageBody, true);
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(9);
	}

	private void on_close_click()
	{
		_root.MVCManagerInc.add_control("C_GuildMain", null);
		_root.MVCManagerInc.del_control("C_GuildMove");
	}

	//军团动态
	private void Php_36_18(EventData e)
	{
		JSONArray list = (e.Data as JSONNode)["content"]["teamnewslist"] as JSONArray;
		// Any earlier rows are destroyed before the new ones are built.
		for(int i=0; i<controlList.Count; i++)
		{
			controlList[i].Destroy();
		}
		controlList.Clear();
		for(int i=0, len = list.Count; i<len; i++)
		{
			Transform tf = UnityEngine.Object.Instantiate(Viewer.MoveItem) as Transform;
			tf.parent = Viewer.Grid.transform;
			tf.localPosition = Vector3.zero;
			tf.localScale = Vector3.one;
			C_MoveItem ctrl = new C_MoveItem();
			// The row control is built on the cloned object with this screen's transform passed as
			// the second argument.
			ctrl.Build(tf.gameObject, transform);
			ctrl.Modeler.setInfo(list[i]);
			controlList.Add(ctrl);
		}
		Viewer.Grid.Reposition();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_36_18");
	}
}
