/*
 * Three NGUI models for a PK tournament UI. The report model sends code 34-5 for all reports or
 * 34-6 for the player's own, and keeps only the reply that matches the selected tab. It fills a
 * grid of fight items that are reused between refreshes. The rewards model sends 34-1 and builds
 * eight reward rows from the returned championship info. Each row's model splits its
 * comma-separated reward string into icon items. Each model registers its response handlers in
 * init and removes them in Destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_PKReoprt : ModelBase {

    public V_PKReoprt 	Viewer;
	public C_PKReoprt 	Controler;

    protected UIPanel mPanel;

    private int typeValue;
    
    /// <summary>
    /// Pool of fight-item controllers kept across refreshes. Entry i always drives the grid child
    /// named "item"+i.
    /// </summary>
    private List<C_PKFightItem> cList;

    /// <summary>
    /// Selected tab: 0 for all reports, 1 for the player's own. The response handlers read it to
    /// drop replies meant for the other tab.
    /// </summary>
    private int reportType = 0;
    /// <summary>
    /// typeValue and detailPage are passed unchanged to every fight item. New values only reach
    /// items built or refreshed after they are set.
    /// </summary>
    private int detailPage = 0;

	public M_PKReoprt(){

	}

    /// <summary>
    /// Registers the tab and close handlers and the async handlers for both report replies, then
    /// requests all reports so the default tab fills on open.
    /// </summary>
    public void init(){

        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        Viewer.AllReport.onClick.Add(new EventDelegate(this, "on_AllReport_click", new EventData(this, null)));
        Viewer.OwnerReport.onClick.Add(new EventDelegate(this, "on_OwnerReport_click", new EventData(this, null)));
        EventCenter.instance().asyn_add(this, "Php_34_5");
        EventCenter.instance().asyn_add(this, "Php_34_6");

        cList = new List<C_PKFightItem>();

        allReportRequest();
    }
    
    /// <summary>
    /// Resets the scroll view when the content's bottom edge, or its top edge, lies inside the clip
    /// area. Example: a clip centred at y=0 and 400 high gives hy=200 and a bottom edge of -200, so
    /// content with min.y=-150 is reset. When the clip height is 0, hy falls back to the full
    /// screen height rather than half of it.
    /// </summary>
    private void DragFinished()
    {
        // The panel is looked up once and cached for later calls.
        if (mPanel == null) mPanel = Viewer.ReportScrollView.transform.GetComponent("UIPanel") as UIPanel;
        Vector4 _data = mPanel.finalClipRegion;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(Viewer.ReportScrollView.transform, Viewer.ReportScrollView.transform);

        float hx = (_data.z == 0f) ? Screen.width : _data.z * 0.5f;
        float hy = (_data.w == 0f) ? Screen.height : _data.w * 0.5f;

        float left;
        left = _data.y - hy;
        if (b.min.y < left)
        {
        }
        else
        {
            Viewer.ReportScrollView.ResetPosition();
        }

        float right;
        right = _data.y + hy;
        if (b.max.y > right)
        {
        }
        else
        {
            Viewer.ReportScrollView.ResetPosition();
        }
    }

    public void on_CloseBtn_click(EventData e){
		_root.MVCManagerInc.del_control("C_PKReoprt");
	}

    public void on_AllReport_click(EventData e)
    {
        // The active tab's collider is disabled so it cannot be clicked again, and the other tab's
        // collider is re-enabled. reportType is set before the request so the reply is accepted.
        reportType = 0;
        (Viewer.AllReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_h";
        (Viewer.OwnerReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_n";

        (Viewer.AllReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
        (Viewer.OwnerReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;

        Viewer.ReportScrollView.ResetPosition();

        allReportRequest();
    }

    public void on_OwnerReport_click(EventData e)
    {
        reportType = 1;
        (Viewer.OwnerReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_h";
        (Viewer.AllReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_n";

        (Viewer.OwnerReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
        (Viewer.AllReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;

        Viewer.ReportScrollView.ResetPosition();

        ownReportRequest();
    }

    /// <summary>
    /// Does the same as on_OwnerReport_click, but needs no event argument, so other code can open
    /// the own-reports tab.
    /// </summary>
    public void ownerReport()
    {
        reportType = 1;
        (Viewer.OwnerReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_h";
        (Viewer.AllReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_n";

        (Viewer.OwnerReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
        (Viewer.AllReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;

        Viewer.ReportScrollView.ResetPosition();

        ownReportRequest();
    }

    public void allReportRequest()
    {
        JSONNode rpc = new JSONClass();
        rpc["code"] = "34-5";
        rpc["data"] = string.Empty;
        // Only the request is sent here. The list is filled later by Php_34_5 when the reply event
        // arrives.
        _root.NetProxyInc.send_to_socket_php(rpc, true);
    }

    public void ownReportRequest()
    {
        JSONNode rpc = new JSONClass();
        rpc["code"] = "34-6";
        rpc["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(rpc, true);
    }

    public void Php_34_5(EventData e)
    {
        JSONArray _array = (e.Data as JSONNode)["content"]["fightlist"] as JSONArray;

        // A reply that arrives after the user has switched tabs is ignored, so it cannot overwrite
        // the other tab's list.
        if (reportType == 0)
        {
            setReportList(_array);
        }
    }

    public void Php_34_6(EventData e)
    {
        JSONArray _array = (e.Data as JSONNode)["content"]["fightlist"] as JSONArray;

        if (reportType == 1)
        {
            setReportList(_array);
        }
    }

    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_34_5");
        EventCenter.instance().remove(this, "Php_34_6");
    }

     /// <summary>
     /// The JSON array passed in is changed in place. Every entry whose race is "final32" is
     /// removed before any item is shown.
     /// </summary>
     public void setReportList(JSONArray _list)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            JSONNode _info = _list[i];

            string race = (string)_info["race"];
            if (race == "final32")
            {
                _list.Remove(_info);
                // Removing an entry shifts the next one into index i, so i is decremented to check
                // that index again.
                i--;
            }

        }

        Transform _cTransform;
        Transform _pTransform = Viewer.ReportListGrid.transform;
        C_PKFightItem _control = null;

        // The pool size is taken before the loop, so controllers added during this pass are not
        // treated as reusable. Example: with 5 pooled and 7 reports, items 0–4 are refreshed and
        // 5–6 are created. With 5 pooled and 3 reports, 0–2 are refreshed and 3–4 are hidden.
        int cCount = cList.Count;
        for (int i = 0; i < _list.Count; i++)
        {
            JSONNode _report = _list[i];
            if (i < cCount)
            {
                _control = cList[i];
                _control.setViewActive(true);
                _control.Modeler.setInfo(_report, typeValue, reportType,detailPage);
            }
            else
            {
                _cTransform = Object.Instantiate(Viewer.FightItem) as Transform;
                _cTransform.name = "item" + i;
                _cTransform.parent = _pTransform;
                _cTransform.localPosition = Vector3.zero;
                _cTransform.localScale = Vector3.one;

                _control = new C_PKFightItem();
                cList.Add(_control);
                _control.Build(_cTransform.gameObject, this.transform);
                _control.Modeler.setInfo(_report, typeValue, reportType, detailPage);
            }
        }

        for (int i = _list.Count; i < cCount; i++)
        {
            _control = cList[i];
            _control.setViewActive(false);
        }

        // Re-lays out the grid after children are shown, hidden or added.
        Viewer.ReportListGrid.Reposition();
    }

    public void setTypeValue(int _value)
    {
        typeValue = _value;
    }

    public void setPage(int _page)
    {
        detailPage = _page;
    }
}

public class M_PKRewards : ModelBase {

    public V_PKRewards 	Viewer;
	public C_PKRewards 	Controler;

    /// <summary>
    /// Eight row titles, filled slot by slot as getString runs.
    /// </summary>
    private string[] titles;
    private JSONNode pkInfo;

	public M_PKRewards(){

	}

    /// <summary>
    /// The titles array must exist before the 34-1 reply arrives, because Php_34_1 writes into it
    /// through getString.
    /// </summary>
    public void init(){
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        EventCenter.instance().asyn_add(this, "Php_34_1");

        titles = new string[8];

        RequestPKInfo();
    }

    public void RequestPKInfo()
    {
        JSONNode rpc = new JSONClass();
        rpc["code"] = "34-1";
        rpc["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(rpc, true);
    }

    /// <summary>
    /// Builds eight rows for each reply. getString(i) is called before titles[i] is read, because
    /// getString is what writes that title.
    /// </summary>
    public void Php_34_1(EventData e)
    {
        pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];

        Transform _cTransform;
        Transform _pTransform = Viewer.RewardsListGrid.transform;
        
        for (int i = 0; i < 8; i++)
        {
            _cTransform = Object.Instantiate(Viewer.RewardsItem) as Transform;
            _cTransform.name = "item" + i;
            _cTransform.parent = _pTransform;
            _cTransform.localPosition = Vector3.zero;
            _cTransform.localScale = Vector3.one;

            C_PKRewardsItem _control = new C_PKRewardsItem();
            _control.Build(_cTransform.gameObject, this.transform);
            string _reward = getString(i);
            _control.Modeler.setInfo(titles[i], _reward);

        }
        
        Viewer.RewardsListGrid.Reposition();
    }

    public void on_CloseBtn_click(EventData e){
		_root.MVCManagerInc.del_control("C_PKRewards");
	}

    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_34_1");
    }

    /// <summary>
    /// Maps row index 0–7 to a reward key in pkInfo and stores the matching title as a side effect.
    /// Any other index returns an empty string and sets no title. pkInfo must already hold a reply.
    /// </summary>
    public string getString(int _index)
    {
        string _str = string.Empty;
        switch (_index)
        {
            case 0:
                _str = (string)pkInfo["final01reward"];
                titles[0] = "冠军";
                break;
            case 1:
                _str = (string)pkInfo["final02reward"];
                titles[1] = "亚军";
                break;
            case 2:
                _str = (string)pkInfo["final04reward"];
                titles[2] = "4强";
                break;
            case 3:
                _str = (string)pkInfo["final08reward"];
                titles[3] = "8强";
                break;
            case 4:
                _str = (string)pkInfo["final16reward"];
                titles[4] = "16强";
                break;
            case 5:
                _str = (string)pkInfo["final32reward"];
                titles[5] = "32强";
                break;
            case 6:
                _str = (string)pkInfo["guessreward"];
                titles[6] = "助威";
                break;
            case 7:
                _str = (string)pkInfo["luckyreward"];
                titles[7] = "幸运";
                break;
        }

        return _str;
    }

}

public class M_PKRewardsItem : ModelBase {

    public V_PKRewardsItem 	Viewer;
    public C_PKRewardsItem 	Controler;
    
    public M_PKRewardsItem(){

    }

    public void init()
    {
        setItemList();
    }

    public void Destroy()
    {
     
    }

    public void setItemList()
    {
       
    }

    public void setInfo(string _title, string _rewarddata)
    {
        int _level = _root.UserInfo["level"].AsInt;

        Viewer.RewardType.text = _title + "奖励";

        // Splits on commas. "a,b" gives two icons. An empty reward string still gives one empty
        // entry, and so one icon.
        string[] _items = _rewarddata.Split(","[0]);
        int _items_count = _items.Length;

        string _item;
        for (int i = 0; i < _items_count; i++)
        {

            _item = _items[i];

            Transform _cTransform;
            Transform _pTransform = Viewer.ItemGrid.transform;

            _cTransform = Object.Instantiate(Viewer.Item) as Transform;
            _cTransform.name = "item" + i;
            _cTransform.parent = _pTransform;
            _cTransform.localPosition = Vector3.zero;
            _cTransform.localScale = Vector3.one;

            C_CommonIcon _control = new C_CommonIcon();
            _control.Build(_cTransform.gameObject, this.transform);
            _control.Modeler.setRewardInfo(_item);
        }
        // Lays out the icons once all of them have been added to the grid.
        Viewer.ItemGrid.Reposition();
    }
}
