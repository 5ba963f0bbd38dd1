/*
 * Drives the game menu bar. init wires each button to a handler named by string and subscribes
 * redTipsInfo to the event center, then runs it once so the red dots match current counts straight
 * away. Each handler opens a screen from MVCConfig through the MVC manager, some behind
 * system-open or module flags. Destroy drops the subscription.
 */
using UnityEngine;
using SimpleJSON;

public class M_GameMenu : ModelBase {
	public V_GameMenu Viewer;
	public C_GameMenu Controler;
	
	public M_GameMenu(){}
	
	public void init()
	{
		Viewer.HomeBtn.onClick.Add(new EventDelegate(this, "on_HomeBtn_click", new EventData(this, null)));
		Viewer.BattleArrayBtn.onClick.Add(new EventDelegate(this, "on_BattleArrayBtn_click", new EventData(this, null)));
		
		Viewer.DuplicateBtn.onClick.Add(new EventDelegate(this, "on_DuplicateBtn_click", new EventData(this, null)));
		Viewer.ActivityBtn.onClick.Add(new EventDelegate(this, "on_ActivityBtn_click", new EventData(this, null)));
		Viewer.ShopBtn.onClick.Add(new EventDelegate(this, "on_ShopBtn_click", new EventData(this, null)));
	    Viewer.BagBtn.onClick.Add(new EventDelegate(this, "on_BagBtn_click", new EventData(this, null)));
		
		
		// Registering before the direct call means later count changes arrive as events; Destroy
		// removes this same registration.
		EventCenter.instance().asyn_add(this, "redTipsInfo");
		redTipsInfo(null);
	}
	
	public void Destroy()
	{
		EventCenter.instance().remove(this, "redTipsInfo");
	}
	
	/// <summary>
	/// Each dot is on only when its count is above zero, e.g. props 3 shows the bag dot and 0 hides
	/// it; a key that reads as null leaves its dot as it was.
	/// </summary>
	public void redTipsInfo(EventData e)
	{
		JSONNode info = _root.RedModeulesInfo;
		//背包
		if(info["props"] != null)
		{
			bool isbag = info["props"].AsInt > 0 ? true : false;
			Viewer.BagRed.SetActive(isbag);
		}
		//商店
		if(info["store"] !=null)
		{
			bool isshop = info["store"].AsInt > 0 ? true: false;
			Viewer.ShopRed.SetActive(isshop);
		}
		//活动
		if(info["activity"] != null)
		{
			bool isactivity = info["activity"].AsInt > 0 ? true : false;
			Viewer.ActivityRed.SetActive(isactivity);
		}
	}

	public void on_HomeBtn_click(EventData _ED)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
	}
	public void on_BattleArrayBtn_click(EventData _ED)
	{
		if(SceneConfig.instance().checkSystemOpen(SystemType.Squads))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Squad"]);
			EventCenter.instance().asyn_send(this,"checkNextNode");
		}
	}
	public void on_DuplicateBtn_click(EventData _ED)
	{
		M_Duplicate m_raid = _root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate;
		if(m_raid != null)
		{
			// A live duplicate model whose view object is not named V_Duplicate has that view
			// destroyed and its tab reset to 1 before the screen is requested.
			if(m_raid.Controler.ViewerGameObj.name != "V_Duplicate")
			{
				UnityEngine.Object.Destroy(m_raid.Controler.ViewerGameObj);
				m_raid.setInitSelectTab(1); 
				m_raid.initTabList(1);
			}
		}
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Duplicate"],false);
		EventCenter.instance().asyn_send(this,"checkNextNode");
	}
	public void on_ActivityBtn_click(EventData _ED)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
		EventCenter.instance().asyn_send(this,"checkNextNode");
		Viewer.ActivityRed.SetActive(false);
	}
	public void on_ShopBtn_click(EventData _ED)
	{
		// The module flag is checked before the system-open check, so a disabled store shows the
		// maintenance tip and stops there.
		if(_root.Modules["store"].AsBool == false)
		{
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
			return;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.Shop))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Shop"]);
			EventCenter.instance().asyn_send(this,"checkNextNode");
			Viewer.ShopRed.SetActive(false);
		}
		
	}
	
	public void on_BagBtn_click(EventData _ED)
	{
		if(_root.Modules["bag"].AsBool == false)
		{
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
			return;
		}
		BagParam.bagType = 10;
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Bag"]);
		Viewer.BagRed.SetActive(false);
		// Zeroing the count keeps the next redTipsInfo pass from relighting the bag dot; the shop
		// and activity handlers only hide their dots.
		_root.RedModeulesInfo["props"].AsInt = 0;
	}
}
