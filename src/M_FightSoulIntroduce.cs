/*
 * Drives the fight-soul introduction panel. Five type buttons each select one sg_huntsoul row: its
 * name and intro fill the middle area, and its comma-separated item_ids fill a scrolling grid
 * below. init registers the close and type handlers, creates the entry pool and shows the first
 * type. Grid entries are C_Soul controllers kept in SoulLists and reused across selections; new
 * ones are instantiated only when a type lists more items than the pool holds, and leftovers are
 * hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_FightSoulIntroduce : ModelBase 
{
	public V_FightSoulIntroduce Viewer;
	
	public C_FightSoulIntroduce Controler;
	
	/// <summary>
	/// Pool of soul entry controllers, where index i matches the i-th grid slot; it is only added
	/// to, so entries persist between selections.
	/// </summary>
	private List<C_Soul> SoulLists;
	
	public void init()
	{	
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this)));
		// DragonTypes needs at least five triggers; each passes the name DragonTypes0 to
		// DragonTypes4 so on_DragonType_click can tell them apart.
		for ( int i = 0 ; i < 5 ; i++ )
		{
			Viewer.DragonTypes[i].onClick.Add(new EventDelegate(this, "on_DragonType_click", new EventData(this , "DragonTypes" + i)));
		}
		
		// The pool must exist before setDefault, which fills the grid through setBottomInfo.
		SoulLists = new List<C_Soul>();
		
		setDefault();
	}
	
	public void Destroy()
	{
	}
	
	public void setDefault()
	{
		//默认列表显示第一列
		setSelectedStateFalse();
		setMiddleInfo(1);
		Viewer.DragonTypeNameShow.color = Color.white;
	}
	
	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_FightSoulIntroduce");
	}
	
	public void on_DragonType_click(EventData e)
	{
		// Button i maps to setMiddleInfo(i + 1) plus a tint for the name label and sprite. Every
		// case clears all highlights first, so only one stays selected; an unknown name does
		// nothing.
		switch (e.Name)
		{
			case "DragonTypes0":
				setSelectedStateFalse();
				setMiddleInfo(1);
				Viewer.DragonTypeNameShow.color = Color.white;
				Viewer.DragonTypeSpriteShow.color = Color.white;
				break;
			case "DragonTypes1":
				setSelectedStateFalse();
				setMiddleInfo(2);
				Viewer.DragonTypeNameShow.color = Color.green;
				Viewer.DragonTypeSpriteShow.color = Color.green;
				break;
			case "DragonTypes2":
				setSelectedStateFalse();
				setMiddleInfo(3);
				Viewer.DragonTypeNameShow.color = Color.cyan;
				Viewer.DragonTypeSpriteShow.color = Color.cyan;
				break;
			case "DragonTypes3":
				setSelectedStateFalse();
				setMiddleInfo(4);
				Viewer.DragonTypeNameShow.color = new Color(1f,0f,0.89f,1f);
				Viewer.DragonTypeSpriteShow.color = new Color(1f,0f,0.89f,1f);
				break;
			case "DragonTypes4":
				setSelectedStateFalse();
				setMiddleInfo(5);
				Viewer.DragonTypeNameShow.color = new Color(1f,0f,0f,1f);
				Viewer.DragonTypeSpriteShow.color = new Color(1f,0f,0f,1f);
				break;
		}
	}
	
	/// <summary>
	/// SelectedBgs and Boxs need at least five entries each.
	/// </summary>
	public void setSelectedStateFalse()
	{
		for ( int i = 0 ; i < 5 ; i++ )
		{
			Viewer.SelectedBgs[i].active = false;
			Viewer.Boxs[i].active = false;
		}
	}
	
	/// <summary>
	/// Index runs 1 to 5 and is stored at index - 1; for example, 3 lights SelectedBgs[2] and
	/// queries sg_huntsoul id 3. With no matching row, the labels and grid keep their previous
	/// contents.
	/// </summary>
	public void setMiddleInfo(int index)
	{
		Viewer.SelectedBgs[index - 1].active = true;
		Viewer.Boxs[index - 1].active = true;
		string tmpQueryStr;
		SQLiteQuery tmpQuery = null;
		
		tmpQueryStr = "SELECT * FROM sg_huntsoul where id=" + index;
		tmpQuery = new SQLiteQuery(_root.ConnDBInc.DB, tmpQueryStr);
		// If several rows share the id, each overwrites the labels and rebuilds the grid, so the
		// last one wins.
		while(tmpQuery.Step())
		{
			SimpleJSON.JSONNode tmpData = tmpQuery.GetOneData();
			Viewer.DragonTypeNameShow.text = tmpData["name"];
			Viewer.DragonTypeDesShow.text = tmpData["intro"];
			string itemID_list = tmpData["item_ids"];
			setBottomInfo(itemID_list);
		}
	}
	
	/// <summary>
	/// Fills the grid by position from a comma-separated id list, when every id has an sg_item row.
	/// With three pooled entries and "7,8,9,10", slots 0 to 2 are refilled and a fourth entry is
	/// created; with "7", slot 0 is refilled and slots 1 and 2 are hidden.
	/// </summary>
	public void setBottomInfo(string _lists)
	{
		string[] _itemList = _lists.Split(',');
		int i = 0;int j = 0;
		string tmpQueryStr;
		SQLiteQuery tmpQuery = null;
		Transform tmpObj;
		Transform tmpGrid= Viewer.FightSoulListGrid.transform;
		int GSLCount;
		int _itemListCount = _itemList.Length;
		// The pool size is read once before the loop, so every index at or past it takes the
		// instantiate branch.
		GSLCount = SoulLists.Count;
		// Scrolls back to the start so a new list is not shown at the old offset.
		Viewer.ScrollView.ResetPosition();
		for ( i = 0 ; i < _itemListCount ; i++ )
		{
			C_Soul tmpItem;
			string tmpID = _itemList[i];
			int tmpIDNum;
			// An id that fails to parse becomes 0 and is looked up as id 0.
			int.TryParse(tmpID, out tmpIDNum);
			tmpQueryStr = "SELECT * FROM sg_item where id=" + tmpIDNum;
			tmpQuery = new SQLiteQuery(_root.ConnDBInc.DB, tmpQueryStr);
			while(tmpQuery.Step())
			{
				SimpleJSON.JSONNode tmpData = tmpQuery.GetOneData();
				if ( i < GSLCount )
				{
					tmpItem = SoulLists[i];
					tmpItem.Modeler.setBgAndName(tmpData["name"], tmpData["icon1"], tmpData["intro"], tmpData["stars"].AsInt,tmpData["abilitydata"], tmpData["sellexp"]);
				}
				else
				{
					// Clones the FightSoulItem template under the grid with zero local position
					// and unit scale; the grid then sets its place on reposition.
					tmpObj = Instantiate(Viewer.FightSoulItem) as Transform;
					tmpObj.name = "item" + i;
					tmpObj.parent = tmpGrid;
					tmpObj.localPosition = Vector3.zero;
					tmpObj.localScale = Vector3.one;
					// The controller joins the pool before Build, which parents its model object
					// under this transform and adopts the clone as its view.
					tmpItem = new C_Soul ();
					SoulLists.Add(tmpItem);
					tmpItem.Build(tmpObj.gameObject , this.transform);
					tmpItem.Modeler.setBgAndName(tmpData["name"], tmpData["icon1"], tmpData["intro"], tmpData["stars"].AsInt,tmpData["abilitydata"], tmpData["sellexp"]);
				}
				tmpItem.setViewActive(true);
			}
			// Slots from the list length up to the old pool size are hidden, so a shorter list
			// leaves no earlier entries visible.
			for ( j = _itemListCount ; j < GSLCount; j++ )
			{
				tmpItem = SoulLists[j];
				tmpItem.setViewActive(false);
			}
			Viewer.FightSoulListGrid.repositionNow =true;
		}
	}
}
