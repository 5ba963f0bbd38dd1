/*
 * Shows a player's heroes split into a five-star list and a four-star list, with two area tabs
 * switching between them. passHeroInfo stores the JSON and sorts each starlist entry by the stars
 * value of its sg_hero row, then shows the five-star list. heroListShow lays entries out in rows
 * of five over a pool of C_FamousHeroItem controllers reused by position, enabling one background
 * per row. init must run first, since it creates the lists and registers the return and tab
 * handlers.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class M_GeneralList : ModelBase 
{
	public V_GeneralList Viewer;
	public C_GeneralList Controler;
	
	//Private Params
	private JSONNode heroInfo;
	/// <summary>
	/// Starlist entries whose hero row has stars 5; heroListInit fills it and passHeroInfo shows
	/// it.
	/// </summary>
	private List<JSONNode> HeroFiveLists;
	private List<JSONNode> HeroFourLists;
	/// <summary>
	/// Refers to whichever list the last tab click chose; it is the same list object, not a copy.
	/// </summary>
	private List<JSONNode> clickAreaInfo;
	/// <summary>
	/// Pool of hero entry controllers matched to grid slots by index; it is only added to.
	/// </summary>
	private List<C_FamousHeroItem> allShowHero;
	/// <summary>
	/// Row count from the last heroListShow call, which DragFinished reads.
	/// </summary>
	private int linesCount;
	
	public void init()
	{	
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this)));
		
		// Element 0 is the five-star tab and element 1 the four-star tab; the names given here are
		// the cases on_AreaBtn_click switches on.
		Viewer.AreaClick[0].onClick.Add(new EventDelegate(this, "on_AreaBtn_click", new EventData(this,"FiveClick")));
		Viewer.AreaClick[1].onClick.Add(new EventDelegate(this, "on_AreaBtn_click", new EventData(this,"FourClick")));
		
		//初始化数据
		HeroFiveLists = new List<JSONNode>();
		HeroFourLists = new List<JSONNode>();
		clickAreaInfo = new List<JSONNode>();
		allShowHero = new List<C_FamousHeroItem>();
	}
	
	public void Destroy()
	{
	}
	
	private void DragFinished()
	{
		// With fewer than five rows, the list snaps back to its start position.
		if ( linesCount < 5 )
		{
			Viewer.HerosScrollView.ResetPosition();
		}
	}
	
	public void on_ReturnBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_GeneralList");
	}
	
	public void on_AreaBtn_click(EventData e)
	{
		// Each tab first resets every tab state, then swaps one pair. An unknown name leaves
		// clickAreaInfo unchanged and shows it again.
		switch (e.Name)
		{
			case "FiveClick":
				setAreaBtnState();
				Viewer.AreaLists[1].active = false;
				Viewer.AreaLists[3].active = true;
				clickAreaInfo = HeroFiveLists;
				break;
			case "FourClick":
				setAreaBtnState();
				Viewer.AreaLists[2].active = false;
				Viewer.AreaLists[4].active = true;
				clickAreaInfo = HeroFourLists;
				break;
		}
		heroListShow(clickAreaInfo);
	}
	
	public void passHeroInfo(JSONNode info)
	{
		heroInfo = info;
		// heroListInit must run before heroListShow, because it fills HeroFiveLists from heroInfo.
		heroListInit();		
		Viewer.GotFavorNum.text = info["starlevels"];
		//初始化显示界面为五星武将界面
		heroListShow(HeroFiveLists);
	}
	
	/// <summary>
	/// Turns AreaLists 1 and 2 on and 3 and 4 off, leaving element 0 untouched; AreaLists needs at
	/// least five entries.
	/// </summary>
	public void setAreaBtnState()
	{
		for ( int i = 1 ; i < 3 ; i++ )
		{
			Viewer.AreaLists[i].active = true;
		}
		for ( int i = 3 ; i < 5 ; i++ )
		{
			Viewer.AreaLists[i].active = false;
		}
	}
	
	public void heroListShow(List<JSONNode> lists)
	{
		int listsCount = lists.Count;
		int i = 0;int j = 0;
		C_FamousHeroItem tmpItem = null;
		int starHeroCount = allShowHero.Count;
		Transform tmpObj;
		Transform tmpGrid= Viewer.StarHeroListGrid.transform;
		
		// 设置每行是不是显示背景
		for ( i = 0 ; i < 15 ; i++ )
		{
			Viewer.Bgs[i].active = false;
		}
		// Rows equal the list length divided by five, rounded up. For example, 7 gives 7/5+1 = 2;
		// 10 gives 3, then 2 after the exact-multiple decrement; 0 gives 1, then 0.
		int lineForBG = listsCount / 5 + 1;
		if ( ( listsCount % 5 ) == 0 )
		{
			lineForBG--;
		}
		linesCount = lineForBG;
		for ( i = 0 ; i < lineForBG ; i++ )
		{
			Viewer.Bgs[i].active = true;
		}
		
		//设置列表
		for ( i = 0 ; i < listsCount ; i++ )
		{
			// Indices inside the existing pool reuse an entry; the rest clone StarHeroListItem
			// under the grid and add a new controller.
			if (i < starHeroCount)
			{
				JSONNode tmpData = lists[i];
				tmpItem = allShowHero[i];
				tmpItem.Modeler.setInfo(tmpData);
			}
			else
			{
				JSONNode tmpData = lists[i];
				tmpObj = Instantiate(Viewer.StarHeroListItem) as Transform;
				tmpObj.name = "item" + i;
				tmpObj.parent = tmpGrid;
				tmpObj.localPosition = Vector3.zero;
				tmpObj.localScale = Vector3.one;
				
				tmpItem = new C_FamousHeroItem ();
				allShowHero.Add(tmpItem);
				tmpItem.Build(tmpObj.gameObject , this.transform);
				tmpItem.Modeler.setInfo(tmpData);
			}
			tmpItem.setViewActive(true);

			// Entries at 0, 5, 10 and so on start a row, and their Line is hidden.
			if ( i % 5 == 0 )
			{
				tmpItem.Viewer.Line.active = false;
			}
		}
		// Pool entries beyond this list's length are hidden.
		for ( j = listsCount ; j < starHeroCount; j++ )
		{
			tmpItem = allShowHero[j];
			tmpItem.setViewActive(false);
		}
		Viewer.HerosScrollView.ResetPosition();
		Viewer.StarHeroListGrid.repositionNow =true;
	}
	
	/// <summary>
	/// Sorts heroInfo's starlist entries by the stars field of the sg_hero row whose id is star_id.
	/// </summary>
	public void heroListInit()
	{
		JSONArray tmpArray = heroInfo["starlist"] as JSONArray;
		int tmpCount = tmpArray.Count;
		JSONNode tmpData;
		for ( int i = 0 ; i < tmpCount ; i++ )
		{
			tmpData = tmpArray[i];
			int star_id = tmpData["star_id"].AsInt;
			
			JSONNode tmpData1;
			// Stays empty if no row matches, so the entry fits no branch below and is skipped.
			string heroLevels = string.Empty;
			string tmpQueryStr = "SELECT * FROM sg_hero WHERE id =" + star_id;
			SQLiteQuery tmpQuery = new SQLiteQuery(_root.ConnDBInc.DB, tmpQueryStr);
			while(tmpQuery.Step())
			{
				tmpData1 = tmpQuery.GetOneData();
				heroLevels = tmpData1["stars"];
			}
			tmpQuery.Release();
			
			// A stars value of 2 or 3 ends the whole loop, so later entries are not sorted; values
			// other than 2 to 5 are skipped.
			if (heroLevels.Equals("2")||heroLevels.Equals("3") )
			{
				break;
			}
			else if (heroLevels.Equals("4"))
			{
				HeroFourLists.Add(tmpData);
			}
			else if (heroLevels.Equals("5"))
			{
				HeroFiveLists.Add(tmpData);
			}
		}
	}
}
