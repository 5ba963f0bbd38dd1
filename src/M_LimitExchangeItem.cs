/*
 * Model for one exchange panel showing five material icons, one target icon, the refresh cost and
 * the exchange count. setInfo picks the panel's exchange type and request index from its position
 * and draws the icons. The refresh and exchange buttons send code 38-12 with type 2 or 3 and set
 * mark, so only the clicked panel acts on the reply. An exchange reply opens the reward popup and
 * records rewards and bag items; every handled reply refreshes the purse and redraws the panel
 * from the returned exchange list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class M_LimitExchangeItem : ModelBase {
    
    public V_LimitExchangeItem Viewer;
    public C_LimitExchangeItem Controler;

    private int requestType;
    private int requestIndex;

    private JSONNode itemInfo;
    private int mark = 0; //0-不更新界面信息; 2-点击刷新; 3-点击兑换
    /// <summary>
    /// Panel position 0 to 3, kept so a reply can redraw with the same position.
    /// </summary>
    private int mIndex;
    
	private string exchangeType = string.Empty;
	/// <summary>
	/// Material icons built so far, reused so later setLeftShow calls update them instead of adding
	/// new ones.
	/// </summary>
	private List<C_CommonIcon> goodsItemCs;
	/// <summary>
	/// Target icon, created on the first setRightShow call.
	/// </summary>
	private C_CommonIcon rightItemC;
	
	/// <summary>
	/// Target reward string, passed to the popup after an exchange.
	/// </summary>
	private string rightStr;

    public void init() {
        Viewer.RefreshBtn.onClick.Add(new EventDelegate(this, "on_RefreshBtn_click", new EventData(this, null)));
        Viewer.ExchangeBtn.onClick.Add(new EventDelegate(this, "on_ExchangeBtn_click", new EventData(this, null)));

        EventCenter.instance().asyn_add(this, "Php_38_12");
        
        goodsItemCs = new List<C_CommonIcon>();
    }

    public void Destroy() {
        EventCenter.instance().remove(this, "Php_38_12");
    }

	public void phpRequest() {
		JSONClass item = new JSONClass();
		item ["code"] = "38-12";
		item ["data"] = new JSONClass() ;
		item ["data"]["type"].AsInt = requestType;
		item ["data"]["exchangetype"] = exchangeType;
		item ["data"]["index"].AsInt = requestIndex;
		_root.NetProxyInc.send_to_socket_php(item, true);
	}

    public void Php_38_12(EventData e) {
        if(mark == 0){
        	return;
        }
        
        JSONNode _content = (e.Data as JSONNode)["content"];
        
        // On an exchange reply the popup gets the target string, the rewards go to RewardData and
        // the item list to the bag data.
        if(mark == 3){
        	C_OnlineRewardPopup _onlineRewardC = new C_OnlineRewardPopup();
			_root.MVCManagerInc.add_control("C_OnlineRewardPopup", _onlineRewardC);
			_onlineRewardC.Modeler.LimitExchangeCome(rightStr, 2);
			
			
			JSONNode _rewardList = _content["rewards"];
			RewardData _rewardData = new RewardData();
			_rewardData.init(_root, _rewardList);
			
			_root.BagDataInc.analyseArrayDatas(_content["itemlist"] as JSONArray, false);
        }
        
        _root.RefreshPurse(_content["purse"]);
        
        // Redraws from the updated entry at this panel's requestIndex in the list of its own
        // exchange type.
        JSONNode _exchangeList = _content["exchangelist"][exchangeType];
        setInfo(_exchangeList[requestIndex], mIndex);
        
        mark = 0;
    }

    public void setInfo(JSONNode _info, int _index) {
        itemInfo = _info;
        mIndex = _index;

        // Positions 0 and 1 are herosoul panels with total 5 and positions 2 and 3 are treasure
        // with total 1; even positions request index 0 and odd ones 1, so position 3 becomes
        // treasure index 1, matching treasure[1] in setItemList.
        if(_index == 0 || _index == 1){
            Viewer.Title.text = "神将兑换";
            exchangeType = "herosoul";
            Viewer.TotalTimes.text = "5";
        }else{
            Viewer.Title.text = "宝物兑换";
            exchangeType = "treasure";
            Viewer.TotalTimes.text = "1";
        }
        
        
        if(_index % 2 == 0){
            requestIndex = 0;
        }else{
            requestIndex = 1;
        }
         
        int _refreshCost = itemInfo["cost"].AsInt;
        int _exchangeTimes = itemInfo["count"].AsInt;
        
        Viewer.RefreshCost.text =  _refreshCost.ToString();
        Viewer.ExchangeTimes.text = _exchangeTimes.ToString();
        
        // material is a comma-separated list of reward strings; target is one reward string.
        string _leftStr = (string)itemInfo["material"];
        rightStr = (string)itemInfo["target"];
        
        setLeftShow(_leftStr);
        setRightShow(rightStr);
    }

    public void on_RefreshBtn_click(EventData e) {
        mark = 2;
        requestType = 2;
        phpRequest();
    }
    
    public void on_ExchangeBtn_click(EventData e) {
        mark = 3;
        requestType = 3;
        phpRequest();
    }
    
    /// <summary>
    /// Fills five slots, building icons on the first call and updating them later; field 1 of each
    /// |-separated entry is the item id looked up in the bag and field 2 the needed count.
    /// </summary>
    public void setLeftShow(string _list) {
        string[] _arrL = _list.Split( "," [0]);
        
        Transform _gridTr = Viewer.ItemParent;
        Transform _itemTr;
        C_CommonIcon _itemC = null;
        
        int _bagNum = 0;
        int _needNum;
        string _itemStr = string.Empty;
        int _len = goodsItemCs.Count;
        for(int i = 0; i<5; i++) {
        	if(i < _len){
        		_itemStr = _arrL[i];
        		_itemC = goodsItemCs[i];
                _itemC.Modeler.setRewardInfo(_itemStr);
        	}else{
	        	_itemStr = _arrL[i];
            
	            _itemTr = Instantiate(Viewer.ItemT) as Transform;
	            _itemTr.name = "item"+i;
	            _itemTr.parent = _gridTr;
	            _itemTr.localPosition = getPosition(i);
	            _itemTr.localScale = Vector3.one;
	            
	            _itemC = new C_CommonIcon();
	            goodsItemCs.Add(_itemC);
	            _itemC.Build(_itemTr.gameObject, this.transform);
	            _itemC.Modeler.setRewardInfo(_itemStr);
			}
            
            
            // The fifth slot returns early with a green count and no bag check.
            if(i == 4){
                _itemC.Modeler.Viewer.Nums.color = Color.green;
                return;
            }
            
            List<Goods> _goodsL = _root.BagDataInc.getGoodsByItemId( int.Parse(_itemStr.Split("|"[0])[1]) );
            if(_goodsL.Count != 0){
                // Bag count is the first stack's count times the number of stacks; e.g. 2 stacks
                // of 10 give 20.
                _bagNum = _goodsL[0].getCount() * _goodsL.Count;
            }else{
                _bagNum = 0;
            }
            _needNum = int.Parse(_itemStr.Split("|"[0])[2]);
            
            // Red when the bag holds fewer than needed, e.g. 3/5 shows red and 5/5 green.
            if(_bagNum < _needNum){
                _itemC.Modeler.Viewer.Nums.color = Color.red;
            }else{
                _itemC.Modeler.Viewer.Nums.color = Color.green;
            }
            _itemC.Modeler.Viewer.Nums.text =_bagNum + "/" + _needNum;
        }
    }
    
    /// <summary>
    /// The target icon is created once at a fixed position right of the materials with green
    /// counts; later calls only update its reward info.
    /// </summary>
    public void setRightShow(string _list) {
        
        Transform _gridTr = Viewer.ItemParent;
        Transform _itemTr;
        string _itemStr = _list;
        
        if(rightItemC == null){
            _itemTr = Instantiate(Viewer.ItemT) as Transform;
            _itemTr.name = "item5";
            _itemTr.parent = _gridTr;
            _itemTr.localPosition = new Vector3(215f, 9f, 0f);
            _itemTr.localScale = Vector3.one;
            
            rightItemC = new C_CommonIcon();
            rightItemC.Build(_itemTr.gameObject, this.transform);
            rightItemC.Modeler.setRewardInfo(_itemStr);
            rightItemC.Modeler.Viewer.Nums.color = Color.green;
        }else{
            rightItemC.Modeler.setRewardInfo(_itemStr);
        }
    }
    
    
    /// <summary>
    /// Fixed local positions for material slots: 0 and 1 at x -215, slot 2 alone at x -75 in the
    /// middle, 3 and 4 at x 65; any other index gets the origin.
    /// </summary>
    public Vector3 getPosition(int index){
    	Vector3 _v = new Vector3(0f, 0f, 0f);
    	switch(index) {
    		case 0:
    			_v = new Vector3(-215f, 89f, 0f);
    			break;
    		case 1:
    			_v = new Vector3(-215f, -71f, 0f);
    			break;
    		case 2:
    			_v = new Vector3(-75f, 9f, 0f);
    			break;
    		case 3:
    			_v = new Vector3(65f, 89f, 0f);
    			break;
    		case 4:
    			_v = new Vector3(65f, -71f, 0f);
    			break;
    	}
    	
    	return _v;
    }
}
