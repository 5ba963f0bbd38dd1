/*
 * Drives the treasure rob list screen: setInfo takes JSON with armylist and userinfo, shows the
 * user's currencies, starts a one-second truce countdown and fills the grid with one
 * C_TreasureRobItem per opponent, reusing rows across refreshes. The last battle request is kept
 * here for getBattleParam.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class M_TreasureRobList : ModelBase
{
	public V_TreasureRobList Viewer;
	public C_TreasureRobList Controler;
	
	private List<C_TreasureRobItem> controlList;
	private int remaintime;
	public M_Treasure parent;
	private JSONNode battleParam;
	
	public M_TreasureRobList()
	{
		
	}
	
	public void init()
	{
		controlList = new List<C_TreasureRobItem>();
		
		Viewer.BackBtn.onClick.Add( new   EventDelegate( this, "on_back_click" , new  EventData(this)) );
		Viewer.RefreshBtn.onClick.Add( new   EventDelegate( this, "on_RefreshBtn_click" , new  EventData(this)) );
	}

	public void setUserInfo()
	{
		JSONNode userinfo = _root.UserInfo;
		
		Viewer.Copper.text = userinfo["copper"];
		Viewer.Gold.text = userinfo["gold"];
		Viewer.Power.text = userinfo["strength"];
		Viewer.Endrance.text = userinfo["endurance"] + "/" + (string)userinfo["endurancedata"][2];
	}

	private void setRobInfo()
	{
		if(remaintime > 0)
		{
			// The IsInvoking check stops a second refresh from stacking another repeating timer
			// while one is already running.
			if(! IsInvoking("timecount"))
			{
				InvokeRepeating("timecount", 0, 1);
			}
		}
		else
		{
			Viewer.FreeTime.text = string.Empty;
			CancelInvoke();
		}
	}
	private void timecount()
	{
		if(remaintime <= 0 )
		{
			Viewer.FreeTime.text = string.Empty;
			CancelInvoke();
		}
		else
		{
			Viewer.FreeTime.text =  "免战剩余：" + StringUtil.getFormatTime(remaintime);
			// Decrements after displaying, so a value of 3 shows 3, 2 and 1 over three ticks and
			// clears the label on the fourth.
			remaintime -- ;
		}
	}
	
	public void on_back_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_TreasureRobList");
	}
	
	public void on_RefreshBtn_click(EventData e)
	{
		((M_Treasure)_root.MVCManagerInc.get_model("C_Treasure")).getRobList();
	}

	public void setInfo(JSONNode info)
	{
		JSONArray listdata = info["armylist"] as JSONArray;
		remaintime = info["userinfo"]["truceremainseconds"].AsInt;
		
		setUserInfo();
		setRobInfo();
		setList(listdata);
	}
	
	private void setList(JSONArray listdata)
	{
		int listnums = listdata.Count;
		int controlnums = controlList.Count;
		
		Transform gridTf = Viewer.Grid.transform;
		
		int i = 0;
		for(;i<listnums;i++)
		{
			C_TreasureRobItem curControl ;
			// Existing rows are reused in place; new ones are cloned from the RobItem template
			// into the grid.
			if(i<controlnums)
			{
				curControl = controlList[i];
			}
			else
			{
				Transform curTf = Instantiate(Viewer.RobItem) as Transform;
				curTf.parent = gridTf;
				curTf.localPosition = Vector3.zero;
				curTf.localScale = Vector3.one;
				
				curControl = new C_TreasureRobItem();
				curControl.Build(curTf.gameObject,transform);
				curControl.Modeler.parent = this;
				
				controlList.Add(curControl);
			}
			
			curControl.Modeler.setInfo(listdata[i]);
		}
		
		// i now equals listnums, so surplus rows are destroyed from the last index down. For
		// example, 5 rows and 3 entries removes index 4 then index 3. Going back to front means
		// RemoveAt never shifts an index still to be visited.
		controlnums--;
		for(; controlnums >= i ; controlnums --)
		{
			controlList[controlnums].Destroy();
			controlList.RemoveAt(controlnums);
		}
		
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
	}
	
	public void setBattleParam(JSONNode _param)
	{
		battleParam = _param;
	}
	
	public JSONNode getBattleParam()
	{
		return battleParam;
	}
}
