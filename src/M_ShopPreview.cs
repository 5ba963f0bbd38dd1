/*
 * Previews obtainable heroes in three tabs. init reads each tab's hero-id list from sg_hero_view,
 * selects tab 0 and fills the icon grid. A tab click refills the grid only when the tab actually
 * changes. loadHeroDatas reuses the icons held in controlList, creates more when the new list is
 * longer and destroys the surplus, so the grid matches the current query.
 */
using System.Collections;
using UnityEngine;

public class M_ShopPreview:ModelBase
{
	public V_ShopPreview Viewer;
	public C_ShopPreview Controler;
	
	/// <summary>
	/// Per-tab drop_hero_ids values, inserted as they are into the IN clause of loadHeroDatas.
	/// </summary>
	private string[] heroIds;
	/// <summary>
	/// Icon transforms currently shown, in row order, reused across tab switches.
	/// </summary>
	private ArrayList controlList;
	private int currentTab;
	
	/// <summary>
	/// Per-tab tip texts from language codes 10008 to 10010, shown by setTab.
	/// </summary>
	private string[] tips=new string[3];
	public M_ShopPreview()
	{
		
	}
	
	public void init()
	{
		controlList=new ArrayList();
		currentTab=0;
		
		// loadHeroIds must run first, since it fills the tips used by setTab and the heroIds used
		// by loadHeroDatas.
		loadHeroIds();
		setTab(0);
		loadHeroDatas();
		
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click",new EventData(this,null)));
		for(int i=0;i<Viewer.TabBtns.Length;i++)
		{
			Viewer.TabBtns[i].onClick.Add(new EventDelegate(this, "on_TabBtn_click",new EventData(this,null,i)));
		}
	}

	public void Destroy()
	{

	}

	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_ShopPreview");
	}

	public void on_TabBtn_click(EventData e)
	{
		int selectTab=(int)e.Data;
		if(selectTab!=currentTab)
		{
			setTab(selectTab);
			loadHeroDatas();
		}
	}
	
	/// <summary>
	/// Swaps the background sprite names of the old and new tabs: going from tab 0 to 2, tab 2
	/// takes tab 0's sprite and tab 0 takes tab 2's.
	/// </summary>
	private void setTab(int selectTab)
	{
		string bgSprite_1=Viewer.TabBtnsSprite[currentTab].spriteName;
		string bgSprite_2=Viewer.TabBtnsSprite[selectTab].spriteName;
		Viewer.TabBtnsSprite[currentTab].spriteName=bgSprite_2;
		currentTab=selectTab;
		Viewer.TabBtnsSprite[currentTab].spriteName=bgSprite_1;
		Viewer.Tips.text=tips[currentTab];
	}

	private void loadHeroIds()
	{
		heroIds=new string[3];
		string sql="SELECT * FROM sg_hero_view ORDER BY id desc";
		SQLiteQuery query=new SQLiteQuery(_root.ConnDBInc.DB,sql);
		int index=0;
		while (query.Step())
		{
			// Rows come in descending id order, so the highest id fills tab 0.
			heroIds[index]=(string)query.GetOneData()["drop_hero_ids"];
			index++;
		}

		tips[0]=_root.getLanguageByCode(10008);
		tips[1]=_root.getLanguageByCode(10009);
		tips[2]=_root.getLanguageByCode(10010);
	}

	private void loadHeroDatas()
	{
		string sql="SELECT name,stars,headpic FROM sg_hero WHERE id IN ("+heroIds[currentTab]+") ORDER BY stars desc";
		SQLiteQuery query=new SQLiteQuery(_root.ConnDBInc.DB,sql);
		int tmpLength=controlList.Count;
		int index=0;
		while (query.Step())
		{
			Transform newControl;
			// An existing icon is reused while one is left; past that, a new one is cloned from
			// HeroIconMC.
			if(index<tmpLength)
			{
				newControl=controlList[index] as Transform;
			}
			else
			{
				newControl=GameObject.Instantiate(Viewer.HeroIconMC) as Transform;
				newControl.parent=Viewer.HeroIconParent;
				newControl.localPosition=new Vector3(0,0,0);
				newControl.localScale=new Vector3(1,1,1);
				controlList.Add(newControl);
			}
			
			ShopHeroIcon shopHeroIcon=newControl.GetComponent("ShopHeroIcon") as ShopHeroIcon;
			int stars=int.Parse(query.GetString("stars"));
			shopHeroIcon.Icon.spriteName=query.GetString("headpic");
			shopHeroIcon.IconBg.color=HeroUtil.bgColor(stars);
			shopHeroIcon.Name.text=_root.getTextColorByStars(stars)+query.GetString("name");
			index++;
		}
		query.Release();
		// Destroys icons left over from a longer previous list, working from the end so RemoveAt
		// keeps lower indices valid. With 8 old icons and 5 rows it removes 7, 6 and 5.
		// DestroyImmediate removes them before Grid.Reposition runs.
		tmpLength--;
		for(;tmpLength>=index;tmpLength--)
		{
			Transform destroyControl=controlList[tmpLength] as Transform;
			GameObject.DestroyImmediate(destroyControl.gameObject);
			controlList.RemoveAt(tmpLength);
		}
		Viewer.Grid.Reposition();
		Viewer.Scrollview.ResetPosition();
	}
}
