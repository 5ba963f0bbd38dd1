/*
 * Lets the player pick how many of one bag item to use. The item comes from setInfo, and the count
 * starts at 1. The -10, -1, +1 and +10 buttons pass their step as EventData, and the step is
 * clamped on each press. Confirm passes the item's back id and the count to the open C_Bag model's
 * UseGoodsConfirm, and the popup then deletes itself.
 */
using UnityEngine;

/// <summary>
/// Quantity dialog for using several of one bag item (the shop's V_BuyProp without a price); the bag
/// sends the use request.
/// </summary>
public class M_UseGoodsPop : ModelBase {

	public V_BuyProp Viewer;
	public C_UseGoodsPop Controler;

	private Goods good;
	private int nowCount;//一次使用个数

	public void init () {
		Viewer.BuyPropClose.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this,null)));
		Viewer.PropCancelBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this,null)));
		Viewer.PropConfirmBtn.onClick.Add(new EventDelegate(this, "on_use_click", new EventData(this,null)));
		Viewer.PropDecBtn.onClick.Add(new EventDelegate(this, "on_numchange_click", new EventData(this,null,-1)));
		Viewer.PropDecTenBtn.onClick.Add(new EventDelegate(this, "on_numchange_click", new EventData(this,null,-10)));
		Viewer.PropAddBtn.onClick.Add(new EventDelegate(this, "on_numchange_click", new EventData(this,null,1)));
		Viewer.PropAddTenBtn.onClick.Add(new EventDelegate(this, "on_numchange_click", new EventData(this,null,10)));
	}

	public void on_close_click(EventData e){
		_root.MVCManagerInc.del_control("C_UseGoodsPop");
	}

	public void on_use_click(EventData e){
		(_root.MVCManagerInc.get_model("C_Bag") as M_Bag).UseGoodsConfirm(good.getBackId(), nowCount);
		_root.MVCManagerInc.del_control("C_UseGoodsPop");
	}

	public void setInfo(Goods _good){
		good = _good;
		nowCount = 1;
		Viewer.BuyPropNums.text = "1";
		Viewer.PropTipObj.SetActive(false);
		Viewer.PropName.text = _root.getTextColorByStars(good.getStars()) + good.getName();
		Viewer.PropNums.text = "共拥有" + good.getCount() + "个";
	}

	/// <summary>
	/// The count stays between 1 and the number held.
	/// </summary>
	public void on_numchange_click(EventData e){
		// Min is applied before Max, so if 0 are held the count still stays 1. Example: at 3 of 8,
		// +10 gives min(13, 8) = 8; at 1, -10 gives max(1, -9) = 1.
		nowCount = Mathf.Max(1, Mathf.Min(nowCount + (int)e.Data, good.getCount()));
		Viewer.BuyPropNums.text = nowCount.ToString();
	}
}
