/*
 * Shows a scrollable list of one dataList category for the main tab chosen in M_Refine, allowing
 * up to five picks on main tab 0 or one on tab 1. setInfo stores the shared dataList, selects the
 * category tab without notifying and builds one row controller per entry. onSelectChange receives
 * a row index and checked value and keeps selectIndexList within the limit. Confirm sorts the
 * indices and sends them to C_Refine's confirmSelect, while switching category clears the
 * selection and sends confirmSelectTab. Confirm and back both remove this controller.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;

public class M_RefineChoose : ModelBase {
	public V_RefineChoose Viewer;
	public C_RefineChoose Controler;
	
	//当前tab
	private int currentTab;
	//数据分类
	private System.Collections.ArrayList[,] dataList;
	//主tab位置
	private int tabIndex;
	//选中的物品
	private List<int> selectIndexList;
	////和大tab无关的控制列表
	private ArrayList controlList;
	private string[] chooseTips;
	
	//初始化
	public void init()
	{
		// currentTab starts at 0, so setInfo's first setTab swaps the highlight from tab 0 to the
		// requested category.
		currentTab = 0;
		controlList = new ArrayList();
		selectIndexList = new List<int>();
		chooseTips = new string[4]{"已选择精灵：","已选择装备：","已选择宝物：","已选择时装："};
		
		int tabBtnLen = Viewer.TabBtns.Length;
		for (int i=0; i<tabBtnLen; i++) {
			Viewer.TabBtns[i].onClick.Add(new EventDelegate(this,"on_TabBtn_click", new EventData(this,data:i)));
		}
		
		Viewer.BackBtn.onClick.Add(new EventDelegate(this,"on_BackBtn_click", new EventData(this)));
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this,"on_ConfirmBtn_click", new EventData(this)));
	}
	
	public void Destroy()
	{
		
	}
	//list清除
	private void clearList()
	{
		// Destroys every row controller from the previous build before the list is rebuilt.
		int len = controlList.Count;
		for (int i=0; i<len; i++) {
			ControlBase control = controlList[i] as ControlBase;
			control.Destroy();
		}
		controlList.Clear();
	}
	
	//设置界面信息
	public void setInfo(ArrayList[,] _dataList,int _currentTab,int selectCurrentTab,List<int> selectList)
	{
		// tabIndex is M_Refine's main tab and sets the selection limit, while currentTab here is
		// the category.
		tabIndex = _currentTab;
		dataList = _dataList;
		//设置单选按钮tab
		setTab(selectCurrentTab,true);
		//设置列表
		StartCoroutine(initItemList(selectList));
	}
	
	//初始化物品列表
	private IEnumerator initItemList(List<int> selectList)
	{
		// Row i is built for list entry i, so controlList positions equal data indices, which
		// onSelectChange relies on. Rows whose index is in selectList start checked.
		clearList();
		Transform parentMc = Viewer.Grid.transform;
		int len;
		if (currentTab == 0) {
			List<Hero> herolist = dataList[tabIndex,currentTab][0] as List<Hero>;
			len = herolist.Count;
			for (int i=0; i<len; i++) {
				Transform tempMc = Instantiate(Viewer.HeroItem) as Transform;
				tempMc.parent = parentMc;
				tempMc.localPosition = Vector3.zero;
				tempMc.localScale = Vector3.one;
				//组装控制
				C_HeroSelectItem heroControl = new C_HeroSelectItem();
				heroControl.Build(tempMc.gameObject,transform);
				heroControl.Modeler.setInfo(herolist[i],i,1);
				if (selectList.Contains(i)) {
					heroControl.Modeler.setValue(true);
				}
				controlList.Add(heroControl);
			}
			// Hero rows use a cell height of 158; goods rows below use 166.
			Viewer.Grid.cellHeight = 158;
		}else{
			List<Goods> goodlist = dataList[tabIndex,currentTab][0] as List<Goods>;
			len = goodlist.Count;
			for (int i=0; i<len; i++) {
				Transform tempMc = Instantiate(Viewer.GoodItem) as Transform;
				tempMc.parent = parentMc;
				tempMc.localPosition = Vector3.zero;
				tempMc.localScale = Vector3.one;
				//组装控制
				C_GoodSelectItem goodControl = new C_GoodSelectItem();
				goodControl.Build(tempMc.gameObject,transform);
				goodControl.Modeler.setInfo(goodlist[i],i,1);
				if (selectList.Contains(i)) {
					goodControl.Modeler.setValue(true);
				}
				controlList.Add(goodControl);
			}
			Viewer.Grid.cellHeight = 166;
			
		}
		Viewer.Grid.Reposition();
		// Waits until the end of the frame after Reposition before resetting the scroll view.
		yield return new WaitForEndOfFrame();
		Viewer.ScrollView.ResetPosition();
	}
	
	//接受选择信息
	public void onSelectChange(JSONNode info)
	{
		// Main tab 0 allows five picks, and checking an index already recorded is ignored.
		int index = info["index"].AsInt;
		bool value = info["value"].AsBool;
		
		if (tabIndex == 0) {
			C_HeroSelectItem heroControl = controlList[index] as C_HeroSelectItem; 
			if (value) {
				//添加记录
				if (selectIndexList.Contains(index)) {
					return;
				}
				// At the limit, the row just checked is unchecked again and a tip is shown. The
				// row may be a hero or a goods row, hence the fallback cast.
				if (selectIndexList.Count >= 5) {
					//重置选择状态
					if (heroControl != null) {
						heroControl.Modeler.setValue(false);
					} else {
						(controlList[index] as C_GoodSelectItem).Modeler.setValue(false);
					}
					SceneConfig.instance().show_systemTips("超出最大数");
				}else{
					selectIndexList.Add(index);
					Viewer.SelectNums.text = selectIndexList.Count+"/"+(tabIndex == 0 ? 5 : 1);
				}
			}else{
				selectIndexList.Remove (index);
				Viewer.SelectNums.text = selectIndexList.Count+"/"+(tabIndex == 0 ? 5 : 1);
			}
			
		}else{
			if (value) {
				//添加记录
				if (selectIndexList.Contains(index)) {
					return;
				}
				// Main tab 1 keeps a single selection. Checking a new row unchecks the previous
				// one and replaces it in place, so the count label stays at 1/1.
				if (selectIndexList.Count >= 1) {
					int oldIndex = selectIndexList[0];
					C_GoodSelectItem goodControl = controlList[oldIndex] as C_GoodSelectItem; 
					if (goodControl != null) {
						goodControl.Modeler.setValue(false);
					} else {
						(controlList[oldIndex] as C_HeroSelectItem).Modeler.setValue(false);
					}
					selectIndexList[0] = index;
				}else{
					selectIndexList.Add(index);
					Viewer.SelectNums.text = selectIndexList.Count+"/"+(tabIndex == 0 ? 5 : 1);
				}
			}else{
				selectIndexList.Remove (index);
				Viewer.SelectNums.text = selectIndexList.Count+"/"+(tabIndex == 0 ? 5 : 1);
			}
		}
	}
	
	
	public void on_ConfirmBtn_click(EventData e)
	{
		// Sorted ascending because M_Refine removes consumed entries from the highest index down
		// and fills its slots in list order.
		selectIndexList.Sort();
		_root.MVCManagerInc.send("C_Refine","confirmSelect",selectIndexList);
		_root.MVCManagerInc.del_control("C_RefineChoose");
	}
	
	public void on_BackBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_RefineChoose");
	}
	
	//选择更换
	public void on_TabBtn_click(EventData e)
	{
		// Changing category clears the selection, which setTab's confirmSelectTab message mirrors
		// in M_Refine, then rebuilds the rows with nothing checked.
		int change = (int)e.Data;
		if (change != currentTab) {
			//清理选择
			selectIndexList.Clear();
			//切换tab
			setTab(change);
			//刷新列表
			StartCoroutine(initItemList(selectIndexList));
		}
	}
	
	
	/// <summary>
	/// Swaps sprite name and label colour between the old and new tab buttons, then updates the
	/// prompt and the count label. isinit suppresses the confirmSelectTab message during setInfo.
	/// </summary>
	private void setTab(int selectTab,bool isinit = false)
	{
		Color temp = Viewer.TabLabels[currentTab].color;
		string atlas = Viewer.TabSprites[currentTab].spriteName;
		
		//重置旧按钮
		Viewer.TabSprites[currentTab].spriteName = Viewer.TabSprites[selectTab].spriteName;
		Viewer.TabLabels[currentTab].color = Viewer.TabLabels[selectTab].color;
		//重置被选中tab
		currentTab = selectTab;
		Viewer.TabSprites[currentTab].spriteName = atlas;
		Viewer.TabLabels[currentTab].color = temp;
		Viewer.SelectTips.text = chooseTips[currentTab];
		Viewer.SelectNums.text =selectIndexList.Count+"/"+(tabIndex == 0 ? 5 : 1);
		
		if (!isinit) {
			_root.MVCManagerInc.send("C_Refine","confirmSelectTab",currentTab);
		}
	}
}
