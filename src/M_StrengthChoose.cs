/*
 * A picker for strengthening material: heroes when markTag is 1, treasures otherwise. initData
 * builds one grid item per candidate and pre-checks those whose back id is in the given list.
 * Items report toggles to onSelectChange, which keeps selectIds and recomputes the count and the
 * exp total. Both the return and confirm buttons hand selectIds back to the hero or treasure
 * strengthen model.
 */
using UnityEngine;
using System.Collections.Generic;
public class M_StrengthChoose : ModelBase {
	public V_StrengthChoose Viewer;
	public C_StrengthChoose Controler;
	private int	markTag;
	private List<C_HeroSelectItem> itemList;
	private List<C_GoodSelectItem> treasureList;
	private int cost;
	//select Hero
	private List<string> selectIds;
	public void init(){
		
		selectIds = new List<string>();
		
		itemList = new List<C_HeroSelectItem>();
		
		treasureList = new List<C_GoodSelectItem>();

		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this,"on_BackBtn_click",new EventData(this,null)));
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this,"on_BackBtn_click",new EventData(this,null)));

	}
	
	/// <summary>
	/// Both buttons share this handler, so leaving by return also passes back the current
	/// selection.
	/// </summary>
	private void on_BackBtn_click(){
		if(markTag == 1){
			(_root.MVCManagerInc.get_model("C_HeroStrength") as M_HeroStrength).onStrengthHeroChooseReturn(selectIds);
		}else{
			(_root.MVCManagerInc.get_model("C_TreasureStrength") as M_TreasureStrength).onStrengthGoodsChooseReturn(selectIds);
		}
	}

	public void initData(string _id, List<string> ids, int _markTag){
		markTag = _markTag;
		if(markTag == 1){
			Viewer.Title.text = "选择精灵";
			Viewer.Des1.text = "已选择精灵";
			List<Hero> heroList = HeroUtil.sortFunction(_root.heroService.getStrengthAddedHeros(_id,false));
			// With no candidate list, the tip shows and the screen hands back at once with an
			// empty selection.
			if(null != heroList){
				refrashHeroList(heroList, ids);
			}else{
				SceneConfig.instance().show_systemTips("没有可用于强化的精灵");
				on_BackBtn_click();
			}
			
		}else{
			Viewer.Title.text = "选择宝物";
			Viewer.Des1.text = "已选择宝物";
			List<Goods> goodsLists = HeroUtil.goodsListSort(_root.BagDataInc.getStrengthAddedTreasure(_id,false),1);
			if(null != goodsLists){
				refrashTreasureList(goodsLists, ids);
			}else{
				SceneConfig.instance().show_systemTips("没有可用于强化的宝物");
				on_BackBtn_click();
			}
		}
	}
	private void refrashTreasureList(List<Goods> list, List<string> ids){
		int num = list.Count;
		// Sets the shared static BagParam.bagType to 11 before the goods items are built.
		BagParam.bagType = 11;
		for(int i=0;i<num;i++){
			Transform TempObject = Instantiate(Viewer.GoodsItem) as Transform;
			TempObject.parent = Viewer.Grid.transform;
			TempObject.localPosition = Vector3.zero;
			TempObject.localScale = Vector3.one;
			C_GoodSelectItem curController=new C_GoodSelectItem();
			curController.Build(TempObject.gameObject,this.transform);
			curController.Modeler.setInfo(list[i],i,3);
			curController.Modeler.setValue(hasSelected(list[i].getBackId(),ids));
			treasureList.Add(curController);
		}
		Viewer.Grid.repositionNow = true;
	}
	private void refrashHeroList(List<Hero> list, List<string> ids){
		int num = list.Count;
		for(int i=0;i<num;i++){
			Transform TempObject = Instantiate(Viewer.HeroItem) as Transform;
			TempObject.parent = Viewer.Grid.transform;
			TempObject.localPosition = Vector3.zero;
			TempObject.localScale = Vector3.one;
			C_HeroSelectItem curController=new C_HeroSelectItem();
			curController.Build(TempObject.gameObject,this.transform);
			curController.Modeler.setInfo(list[i],i,2);
			curController.Modeler.setValue(hasSelected(list[i].getBackId(),ids));
			itemList.Add(curController);
		}
		Viewer.Grid.repositionNow = true;
	}
	/// <summary>
	/// Plain string equality over the whole list; an empty ids list leaves every item unchecked.
	/// </summary>
	private bool hasSelected(string curId, List<string> ids){
		foreach(string str in ids){
			if(curId == str){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Sums sell exp plus strength exp for each selected id; two heroes with 100+20 and 50+0 give
	/// 170. Goods ids go through int.Parse, so a non-numeric id throws.
	/// </summary>
	private void refrashAddNums(){
		Hero hero;
		Goods goods;
		cost = 0;
		foreach(string str in selectIds){
			if(markTag == 1){
				hero = _root.heroService.loadDataByBackId(str);
				cost += hero.getSellexp() + hero.getStrengthexp();
			}else{
				goods = _root.BagDataInc.getGoodsById(int.Parse(str));
				cost += goods.getSellexp() + goods.getStrengthexp();
			}
		}
		Viewer.SelectNum.text = selectIds.Count.ToString();
		Viewer.GetExp.text = cost.ToString();
	}
	/// <summary>
	/// Remove drops only the first match, so an id added twice still counts once after one uncheck.
	/// </summary>
	public void onSelectChange(string heroid,bool boo){
		if(boo){
			selectIds.Add(heroid);
		}else{
			selectIds.Remove(heroid);
		}
		refrashAddNums();
	}
	public int getSelectNum(){
		return selectIds.Count;
	}
	public void Destroy() {
		
	}
}
