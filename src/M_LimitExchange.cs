/*
 * Model for the limited-time exchange screen. init wires the preview open and close buttons,
 * subscribes to Php_38_12 replies and sends a type 1 request; the reply carries the reward list,
 * the activity start and end times and the exchange lists. The handler starts a once-per-second
 * countdown, shows the activity period and builds four item panels, two herosoul and two treasure,
 * each driven by its own C_LimitExchangeItem. The reward preview is filled from the stored reward
 * list the first time it opens.
 */
using System;
using System.Collections;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class M_LimitExchange : ModelBase {
    
    public V_LimitExchange Viewer;
    public C_LimitExchange Controler;

    /// <summary>
    /// Request type sent with code 38-12; this class sends only 1, the initial load.
    /// </summary>
    private int requestType;
    private int requestIndex;
    
	private string exchangeType = string.Empty;
    /// <summary>
    /// Seconds left until the activity ends, lowered by one on each countdown tick.
    /// </summary>
    private int remainsTime;
    
    /// <summary>
    /// Set to 1 by phpRequest so Php_38_12 only handles replies after this model's own request,
    /// since item panels send the same code.
    /// </summary>
    private int mark = 0;
    private JSONNode rewardStrs;
    /// <summary>
    /// Becomes 1 after the first preview build so later openings reuse the built icons.
    /// </summary>
    private int mark2 = 0; //活动预览面板
    
	

    public void init() {
        Viewer.ClosePreviewBtn.onClick.Add(new EventDelegate(this, "on_ClosePreviewBtn_click", new EventData(this, null)));
        Viewer.PreviewBtn.onClick.Add(new EventDelegate(this, "on_PreviewBtn_click", new EventData(this, null)));

        EventCenter.instance().asyn_add(this, "Php_38_12");

        exchangeInit();
    }

    public void Destroy() {
        EventCenter.instance().remove(this, "Php_38_12");
    }
    
    public void on_ClosePreviewBtn_click(EventData e) {
    	Viewer.RewardPreview.active = false;
    }
    
    public void on_PreviewBtn_click(EventData e) {
        Viewer.RewardPreview.active = true;
        
        // The scroll resets on every opening, but icons are built only once; building again would
        // add a second set of icons to the grids.
        Viewer.ListScrollView.ResetPosition();
    
        if(mark2 == 1){
        	return;
        }
        mark2 = 1;
        
        herosoulPreview();
        treasurePreview();
    }
	
	public void phpRequest() {
		// Marked before sending so the reply handler accepts the answer.
		mark = 1;
		JSONClass item = new JSONClass();
		item ["code"] = "38-12";
		item ["data"] = new JSONClass() ;
		item ["data"]["type"].AsInt = requestType;
		item ["data"]["exchangetype"] = exchangeType;
		item ["data"]["index"].AsInt = requestIndex;
		_root.NetProxyInc.send_to_socket_php(item, true);
	}
    
    //界面初始化
    public void exchangeInit() {
        requestType = 1;
        phpRequest();
    }

    public void Php_38_12(EventData e) {
        // Replies arriving while mark is 0, such as answers to an item panel's refresh or
        // exchange, are ignored here.
        if(mark == 0){
        	return;
        }
        
        JSONNode _content = (e.Data as JSONNode)["content"];
        rewardStrs = _content["rewardlist"];
        
        // Start and end are Unix seconds, read as int and widened to long.
        long _startTime = _content["starttime"].AsInt;
        long _endTime = _content["endtime"].AsInt;
        DateTime _nowTime = DateTime.Now;
        // Local now minus the epoch converted to local time gives the current Unix seconds; e.g.
        // an end time 3600 seconds ahead yields remainsTime 3600.
        long _nowMin = (long) (_nowTime - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime()).TotalSeconds;
        remainsTime = (int)(_endTime - _nowMin);
        
        // InvokeRepeating with zero delay shows the countdown at once; an ended activity starts no
        // countdown and leaves EndLeftTime unchanged.
        if(remainsTime > 0){
            InvokeRepeating("remainCountTime", 0f, 1f);
        }
        setActivityTime(_startTime, _endTime);
        
        JSONNode _herosoul = _content["exchangelist"]["herosoul"];
        JSONNode _treasure = _content["exchangelist"]["treasure"];
        
        setItemList(_herosoul, _treasure);
        
        // Cleared so later Php_38_12 replies are ignored until the next own request.
        mark = 0;
    }
    
    /// <summary>
    /// Builds four panels: indexes 0 and 1 take herosoul entries 0 and 1, indexes 2 and 3 take
    /// treasure entries 0 and 1; the index given to setInfo sets each panel's type and request
    /// index.
    /// </summary>
    public void setItemList(JSONNode _herosoul, JSONNode _treasure) {
        Transform _tr = Viewer.ItemGrid.transform;
        Transform _itemTr;
        JSONNode _itemInfo = null;
        
        for(int i = 0; i < 4; i++) {
            _itemTr = Instantiate(Viewer.ItemT) as Transform;
            _itemTr.name = "item"+i;
            _itemTr.parent = _tr;
            _itemTr.localPosition = Vector3.zero;
            _itemTr.localScale = Vector3.one;
            
            // The panel's view sits in ItemGrid while its model object is parented under this
            // object.
            C_LimitExchangeItem _itemC = new C_LimitExchangeItem();
            _itemC.Build(_itemTr.gameObject, this.transform);
             
            if(i < 2){
                _itemInfo = _herosoul[i];
            }else{
                _itemInfo = _treasure[i-2];
            }
            
            _itemC.Modeler.setInfo(_itemInfo, i);
        }
        
        
        // repositionNow makes the grid lay out the new children.
        Viewer.ItemGrid.repositionNow = true;
    }
    
    //活动期间
    private void setActivityTime(long _startTime, long _endTime){
        DateTime _startTimeN = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_startTime);
        DateTime _endTimeN = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_endTime);
        string _s = _startTimeN.Date.Year + "年" + _startTimeN.Date.Month + "月" + _startTimeN.Date.Day 
            + "日——" + _endTimeN.Date.Year + "年" + _endTimeN.Date.Month + "月" + _endTimeN.Date.Day + "日";
        
        Viewer.ActivityPeriod.text = _s;
    }

    //剩余时间
    private void remainCountTime() {
        if(remainsTime <= 0){
        	Viewer.EndLeftTime.text = "0天0小时0分0秒";
            // Stops the repeating call once the zero text is shown.
            CancelInvoke("remainCountTime");
        }else{
            DateTime _endTimeN = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds( remainsTime );
            
            Viewer.EndLeftTime.text = _endTimeN.Day-1 + "天" + _endTimeN.Hour + "小时" + _endTimeN.Minute + "分" + _endTimeN.Second + "秒";
            if(_endTimeN.Month > 1){
                Viewer.EndLeftTime.text = _endTimeN.Month-1 + "月" + Viewer.EndLeftTime.text;
            }
            
            remainsTime--;
        }
    }
    
    /// <summary>
    /// rewardStrs[0] is a comma-separated list with one icon per entry; the rect's bottom anchor
    /// drops 117.4 per full row of four, e.g. 9 entries give 2 rows and an offset of -132-234.8 =
    /// -366.8.
    /// </summary>
    public void herosoulPreview() {
        Transform _viewerTr = Viewer.HerosoulGrid.transform;
        Transform _itemTr;
        C_CommonIcon _comIconC;
        
        string _goodsStr = (string)rewardStrs[0];
        string[] _goodsArr = _goodsStr.Split( "," [0]);
        string _infoStr = string.Empty;
        
        int _line = _goodsArr.Length/4;
        Viewer.HerosoulRect.bottomAnchor.Set(0, -132-117.4f*_line);
        
        for(int i=0; i<_goodsArr.Length; i++){
            _infoStr = _goodsArr[i];
            
            _itemTr = Instantiate(Viewer.PreviewItemT) as Transform;
            _itemTr.name = "herosoul" + i;
            _itemTr.parent = _viewerTr;
            _itemTr.localPosition = Vector3.zero;
            _itemTr.localScale = Vector3.one;
            
            _comIconC = new C_CommonIcon();
            _comIconC.Build(_itemTr.gameObject, this.transform);
            
            _comIconC.Modeler.setRewardInfo(_infoStr);
        }
        
        Viewer.HerosoulGrid.Reposition();
    }
    
    
    /// <summary>
    /// Same as herosoulPreview, but reads rewardStrs[1] and fills TreasureGrid.
    /// </summary>
    public void treasurePreview() {
        Transform _viewerTr = Viewer.TreasureGrid.transform;
        Transform _itemTr;
        C_CommonIcon _comIconC;
        
        string _goodsStr = (string)rewardStrs[1];
        string[] _goodsArr = _goodsStr.Split( "," [0]);
        string _infoStr = string.Empty;
        
        int _line = _goodsArr.Length/4;
        Viewer.TreasureRect.bottomAnchor.Set(0, -132-117.4f*_line);
        
        for(int i=0; i<_goodsArr.Length; i++){
            _infoStr = _goodsArr[i];
            
            _itemTr = Instantiate(Viewer.PreviewItemT) as Transform;
            _itemTr.name = "treasure" + i;
            _itemTr.parent = _viewerTr;
            _itemTr.localPosition = Vector3.zero;
            _itemTr.localScale = Vector3.one;
            
            _comIconC = new C_CommonIcon();
            _comIconC.Build(_itemTr.gameObject, this.transform);
            
            _comIconC.Modeler.setRewardInfo(_infoStr);
        }
        
        Viewer.TreasureGrid.Reposition();
    }
}
