/*
 * Model of one activity button. init picks the icon by id, shows the red dot when tip is "true",
 * and hooks up the click. A click sends id and index to C_WonderfulActivity's showActivity, which
 * refreshes every button so only the matching id is selected and has its collider disabled.
 */
using UnityEngine;
using SimpleJSON;

public class M_WonderfulActivityItem : ModelBase 
{
	public C_WonderfulActivityItem Controler;
	public V_WonderfulActivityItem Viewer;
	private string id;
	private int index;
	Color[] colors = new Color[2];
	private string iconName;

	public void init(string _id,string _name,int index,string[] iconNames,string tip)
	{
		// The id must parse as an integer within the icon array; for example, "2" selects
		// "btn_grow".
		iconName = iconNames[int.Parse(_id)];
		id = _id;
		this.index = index;
		if(tip == "true")
		{
			Viewer.RedDot.SetActive(true);
		}
		Viewer.Icon.spriteName = iconName;
		Viewer.Icon.MakePixelPerfect();
		Viewer.IconBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this,null)));
		// The first button starts out selected, matching the hub opening jsonList[0] by default.
		if(index == 0)
		{
			refreshButtonItem(_id);
		}
	}

	private void on_click()
	{
		if(id == "6")
		{
			JSONNode userInfo = _root.UserInfo;
			int level = userInfo["level"].AsInt;
			// At level 15 or below, the click shows the tip and opens nothing.
			if(level<16)
			{
				SceneConfig.instance().show_systemTips("神秘商店要达到16级才能开启");
				return;
			}
		}
		JSONNode jsonData = new JSONClass();
		jsonData["id"] = id;
		jsonData["index"] = index.ToString();
		_root.MVCManagerInc.send("C_WonderfulActivity","showActivity",jsonData);
	}

	public void refreshButtonItem(string _currentId)
	{
		if(_currentId == id)
		{
			// Disabling the collider keeps the selected button from being clicked again.
			Viewer.IconBtn.transform.GetComponent<BoxCollider>().enabled = false;
			Viewer.SelectedState.SetActive(true);
		}
		else
		{
			Viewer.IconBtn.transform.GetComponent<BoxCollider>().enabled = true;
			Viewer.SelectedState.SetActive(false);
		}
	}
}
