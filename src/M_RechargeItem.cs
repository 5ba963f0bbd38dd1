/*
 * Displays one recharge row. setInfo fills name and gold from array positions 1 and 2, and fills
 * the bonus from position 4 only for a first purchase. A click only shows a not-yet-open tip.
 */
using UnityEngine;
using Holoville.HOTween;

public class M_RechargeItem:ModelBase {
	
	public V_RechargeItem Viewer;
	public C_RechargeItem Controler;
	private int index;
	public M_RechargeItem(){}
	
	public void init(){
		Viewer.RechargeBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this)));
	}
	public void on_click(EventData e){
		
		SceneConfig.instance().show_systemTips("功能暂未开放！");
	}
	
	public void setInfo(SimpleJSON.JSONNode info,int mIndex,bool first){
		index = mIndex;
		Viewer.Name.text = info[1];
		Viewer.GoldNum.text = info[2];
		if(first){
			Viewer.GiveGoldNum.text = info[4];
		}else{
			Viewer.GiveGoldNum.gameObject.SetActive(false);
		}
	}
	
}
