using UnityEngine;
using SimpleJSON;

/// <summary>
/// Server (area) list: one LoginAreaItem row per area, the chosen area, and the enter button.
/// </summary>
public class M_Login : ModelBase {

	public V_Login Viewer;
	public C_Login Controler;

	private JSONNode lastArea;

	public void init()
	{
		Viewer.EnterBtn.onClick.Add(new EventDelegate(this, "on_EnterBtn_click", new EventData(this, null)));
	}

	/// <summary>
	/// content of the area-list reply: arealist[]{id,name,status,hasrole,url,user_id} and lastid.
	/// The area whose id is lastid is chosen, else the last one in the list.
	/// </summary>
	public void setAreaList(JSONNode content)
	{
		JSONArray list = content["arealist"].AsArray;
		for (int i = 0; i < list.Count; i++)
		{
			Transform item = Instantiate(Viewer.AreaItem) as Transform;
			item.parent = Viewer.Grid.transform;
			item.name = i.ToString();
			item.localPosition = Vector3.zero;
			item.localScale = Vector3.one;
			item.GetComponent<LoginAreaItem>().setInfo(list[i]);
			if (lastArea == null || lastArea["id"].Value != content["lastid"].Value)
			{
				lastArea = list[i];
			}
		}
		Viewer.Grid.Reposition();
		setLastLogin(lastArea);
	}

	public void setLastLogin(JSONNode area)
	{
		lastArea = area;
		Viewer.LastAreaName.text = area["name"];
	}

	/// <summary>
	/// With a role on the area the login goes on to it; without one the role creation opens.
	/// </summary>
	public void on_EnterBtn_click(EventData e)
	{
		_root.Config["AreaId"] = lastArea["id"];
		_root.Config["AreaName"] = lastArea["name"];
		_root.Config["AreaServerURL"] = lastArea["url"];
		_root.MVCManagerInc.del_control("C_Login");
		if (lastArea["hasrole"].AsBool)
		{
			_root.Config["UserId"] = lastArea["user_id"];
			_root.SM.change(typeof(StateMainServerLoginArea));
		}
		else
		{
			_root.MVCManagerInc.add_control("C_CreatRole", new C_CreatRole());
		}
	}
}
