/*
 * Model for one mystical shop row. init stores the row's position and remaining count, shows the
 * cost, a reward icon and a currency icon, and greys the row when nothing is left. A click tells
 * the shop control, then sends an exchange request with the row's position; the shop's reply later
 * refreshes the count through refreshButton.
 */
using UnityEngine;
using SimpleJSON;


public class M_MysticalShopItem : ModelBase {

	public C_MysticalShopItem Controler;
	public V_MysticalShopItem Viewer;
	
	private int index;
	private int exchangeCount;

	public void init (string info,string _costType,string _needCost,string _exchangeCount,int _index)
	{
		Viewer.ExchangeBtn.onClick.Add (new EventDelegate (this, "on_click_exchange",new EventData(this)));
		index = _index;
		// int.Parse throws on a count that is not a number, and that would stop init before the
		// labels are set.
		exchangeCount = int.Parse(_exchangeCount);
		Viewer.NeedCost.text = _needCost;
		setItemList (info);
		setResouceType (int.Parse (_costType));
		refreshButton (_exchangeCount);
	}
	
	
	void on_click_exchange(){
		_root.MVCManagerInc.send ("C_MysticalShop", "setIsExchangeInit", null);
		JSONNode _jsonNode = new JSONClass ();
		_jsonNode ["code"] = "38-4";
		_jsonNode ["data"] ["sl"] = "2";
		// The position is sent as a string, e.g. 3 becomes "3".
		_jsonNode ["data"] ["index"] = index + string.Empty;
		_root.NetProxyInc.send_to_socket_php (_jsonNode);
		// Only the local counter goes down; the shown count changes when the server reply calls
		// refreshButton.
		exchangeCount -- ;
	}
	
	public void refreshButton(string max){
		if(max == "0"){
			Viewer.GrayColor.ChangeGrey();
			// The sibling label "text1" under the button's parent is relabelled, so the row prefab
			// must contain a child with that name.
			Viewer.ExchangeBtn.transform.parent.Find("text1").GetComponent<UILabel>().text = "已兑换";
			Viewer.ExchangeBtn.transform.GetComponent<BoxCollider>().enabled = false;
		}
		Viewer.ExchangeCount.text = "兑换次数:" + max;
	}
	
	void setItemList(string info){
		Transform _item = Instantiate(Viewer.Item) as Transform;
		_item.parent = Viewer.transform;
		_item.localScale = Vector3.one;
		_item.localPosition = new Vector3(-160,15,0);
		C_CommonIcon reward = new C_CommonIcon();
		reward.Build(_item.gameObject,transform);
		reward.Modeler.setRewardInfo(info);
	}

	void setResouceType(int costType){
		string _costSpriteName = string.Empty;
		string _costText = string.Empty;
		// Only cost types 0, 1, 4 and 8 have a sprite and label; any other value leaves both
		// empty.
		switch (costType) {
		case 0:
			_costSpriteName = "w_0212";
			_costText = "金币";
			break;
		case 1:
			_costSpriteName = "w_0202";
			_costText = "钻石";
			break;
		case 4:
			_costSpriteName = "w_0310";
			_costText = "核心";
			break;
		case 8:
			_costSpriteName = "w_0213";
			_costText = "积分";
			break;
		}
		Viewer.CostTypeText.text = _costText;
		Viewer.CostType.spriteName = _costSpriteName;
	}
}
