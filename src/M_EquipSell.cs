/*
 * Lists the sellable items of the current bag type and lets the player select some of them. It
 * then sends their ids to the server as request 13-3. Row controls are pooled in itemList and
 * reused each time the list is rebuilt. selectIds holds the chosen ids and drives the displayed
 * count and total price. A successful 13-3 reply refreshes the bag and purse, reports the price
 * and rebuilds the list. A star-filter popup can mark rows in bulk.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_EquipSell : ModelBase
{
	public V_GoodsSell Viewer;
	public C_EquipSell Controler;

	/// <summary>
	/// Pool of row controllers. It grows to the longest list shown; surplus rows are hidden, not
	/// destroyed.
	/// </summary>
	private List<C_GoodSelectItem> itemList;
	private List<int> selectIds;
	
	private int sellPrice;
	private SellEquipByStar sortSellEquip;
	
	public M_EquipSell ()
	{
		
	}
	
	public void init ()
	{
		// Lists are created only once, so calling init again keeps the existing pool and
		// selection.
		if (null == itemList) {
			itemList = new List<C_GoodSelectItem>();
			selectIds = new List<int>();
			
			sellPrice = 0;
		}
		EventCenter.instance().asyn_add( this, "Php_13_3");

		Viewer.SellBtn.onClick.Add( new EventDelegate( this, "on_Sell_Click", new EventData( this, null ) ) );
		Viewer.ReturnBtn.onClick.Add( new EventDelegate( this, "on_Return_Click", new EventData( this, null ) ) );
		Viewer.StarSortBtn.onClick.Add ( new EventDelegate ( this, "on_StarSort_Click", new EventData ( this, null ) ) );
		
		SellBagInit( BagParam.bagType );
	}
	
	public void onSellEquipByStarClose(){
		Object.Destroy(sortSellEquip.gameObject);
		sortSellEquip = null;
	}
	
	/// <summary>
	/// Passes the popup's per-star flags to every pooled row, hidden ones included.
	/// </summary>
	public void onSellEquipByStarConfirm( bool[] boos ){
		for(int i=0; i< itemList.Count; i++){
			itemList[i].Modeler.setValueByStar(boos);
		}
	}

	private void Php_13_3 (EventData _v)
	{
		int code = ( _v.Data as JSONNode ) ["code"].AsInt;
		if (code == 0) {
			JSONNode datas = (_v.Data as JSONNode) ["content"];
			_root.BagDataInc.analyseArrayDatas(datas["itemlist"] as JSONArray);
			
			_root.RefreshPurse(datas ["purse"]);
			
			// sellPrice still holds the total from before the request, because clearing selectIds
			// does not recompute it. The message must come before SellBagInit, which resets the
			// total to 0.
			SceneConfig.instance().show_systemTips( string.Format( "{0}{1}{2}", "出售成功,获得", sellPrice, "金币" ) );
			
			SellBagInit( BagParam.bagType );
		}
	}
	
	private void on_Sell_Click( EventData e ){
		JSONNode data = new JSONClass ();
		data ["code"] = "13-3";
		data ["data"] = new JSONClass ();
		JSONArray sells = new JSONArray ();
		for(int i = 0, len = selectIds.Count; i < len; i++){
			sells[i] = selectIds[i].ToString();
		}
		// The selection is cleared as soon as the request is sent, whether or not the server
		// accepts it.
		selectIds.Clear ();
		data ["data"] ["user_item_ids"] = sells;
		_root.NetProxyInc.send_to_socket_php( data );
	}
	
	private void on_Return_Click( EventData e ){
		// Types 10 and 11 came from the general bag; every other type returns to the equipment
		// bag.
		if (BagParam.bagType == 10 || BagParam.bagType == 11) {
			_root.MVCManagerInc.add_control_json( _root.MVCConfig [ "Bag" ] );
		} else {
			_root.MVCManagerInc.add_control_json( _root.MVCConfig [ "EquipBag" ] );
		}
	}

	private void on_StarSort_Click( EventData e ){
		Transform sortSellObj = Instantiate(Viewer.SellByStar) as Transform; 
		sortSellObj.parent = SceneConfig.instance().NGUIRoot;
		sortSellObj.localScale = new Vector3(1f, 1f, 1f);
		sortSellObj.localPosition = new Vector3(1f, 1f, 1f);
		sortSellEquip = sortSellObj.GetComponent<SellEquipByStar>();
		sortSellEquip.init(_root);

	}

	private void SellBagInit( int _type )
	{
		List<Goods> sellList;
		// Type 10 lists props, 11 treasures, and any other value is passed as an equipment filter.
		if (10 == _type) {
			sellList = _root.BagDataInc.getSellProps ();
		} else if (11 == _type) {
			sellList = _root.BagDataInc.getSellTreasures ();
		} else {
			sellList = _root.BagDataInc.getSellGoods (_type);
		}
		
		sellList = HeroUtil.goodsListSort( sellList, 1 );
		
		int len = sellList.Count;
		int size = itemList.Count;
		
		Transform parent = Viewer.ScrollGrid.transform;
		C_GoodSelectItem goodSelect;
		for (int i = 0; i < len; i++) {
			// Existing pool entries are reused; a new row is instantiated only past the current
			// pool size.
			if (i < size) {
				goodSelect = itemList[i];
			}else{
				Transform sellItem;
				// Types 5 and 10 use the alternate row prefab.
				if( 5 == _type || 10 == _type ){
					sellItem = Instantiate(Viewer.SpSellItem) as Transform;
				}else{
					sellItem = Instantiate(Viewer.SellItem) as Transform;
				}
				sellItem.parent = parent;
				sellItem.name = i.ToString();
				sellItem.localPosition = new Vector3( 0, 0, 0 );
				sellItem.localScale = new Vector3( 1, 1, 1 );
				
				goodSelect = new C_GoodSelectItem();
				goodSelect.Build(sellItem.gameObject, this.transform);
				itemList.Add(goodSelect);
			}
			goodSelect.Modeler.setInfo(sellList[i], i, 2);
			// Each rebuilt row starts unselected.
			goodSelect.Modeler.setValue(false);
		}
		Viewer.ScrollGrid.repositionNow = true;
		refrashSellNums ();
		
		if (1 == _type) {
			Viewer.StarSortBtn.gameObject.SetActive(true);
		} else {
			Viewer.StarSortBtn.gameObject.SetActive(false);
		}
		
		// Rows from a longer earlier list stay in the pool and are only hidden.
		for (int i = len; i < size; i++) {
			goodSelect = itemList[i];
			goodSelect.setViewActive(false);	//隐藏多余的容器节点
		}
		
		Viewer.Scroll.ResetPosition();
	}

	/// <summary>
	/// The total is recomputed from scratch as count × unit sell price. With a stack of 3 at 50 and
	/// a single item at 200, it shows 350.
	/// </summary>
	private void refrashSellNums (){
		sellPrice = 0;
		Viewer.SellNum.text = selectIds.Count.ToString ();
		Goods good;
		foreach (int id in selectIds) {
			good = _root.BagDataInc.getGoodsById( id );
			sellPrice += good.getCount() * good.getSellcoppper();
		}
		Viewer.SellMoney.text = sellPrice.ToString ();
	}
	
	public void onSelectChange (int _id, bool boo)
	{
		if (boo) {
			selectIds.Add (_id);
		} else {
			// Removes only the first matching id, so a duplicated id would leave one copy behind.
			selectIds.Remove (_id);
		}
		refrashSellNums ();
	}

	public void Destroy()
	{
		EventCenter.instance().remove( this, "Php_13_3");
		cleanControls();
	}
	
	private void cleanControls()
	{
		itemList.Clear ();
		itemList = null;
		selectIds.Clear();
		selectIds = null;
	}
}
