/*
 * Shows VIP progress and the VIP gift list. init loads the row prefab, wires buy and close,
 * listens for two replies, requests 42-2 and draws the progress. Php_42_2 rebuilds the list from
 * fresh instances, and Php_40_2 stores the gift status list that each row reads as VIPWelfareInfo.
 */
using UnityEngine;
using SimpleJSON;

public class M_VIPWelfare : ModelBase {

    public V_VIPWelfare Viewer;
    public C_VIPWelfare Controler;
    private GameObject itemIns;
    private Transform insTransform;

    public void init() {
        insTransform = Viewer.ScrollView.transform;
        itemIns = Resources.Load("PopupItem/VIPWelfareItem") as GameObject;
        Viewer.buyBtn.onClick.Add(new EventDelegate(this, "on_buy_click", new EventData(this)));
        Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        _root.setResource(gameObject, transform);
        EventCenter.instance().asyn_add(this, "Php_42_2");
        EventCenter.instance().asyn_add(this, "Php_40_2");
        _root.NetProxyInc.send_to_socket_php(_root.getCodeJson("42-2"));
        InitInfo();
    }

    /// <summary>
    /// VIP 12 is handled as the top level: fixed text is shown and the buy button is hidden.
    /// Otherwise the sg_vipinfo row for the next level gives the target, and the gold needed is
    /// need_gold minus bought, e.g. 1000 − 350 = 650.
    /// </summary>
    private void InitInfo() {
        int cur_vip = _root.UserInfo["vip"].AsInt;
        if (cur_vip == 12) {
            Viewer.curVipLV.text = "VIP"+cur_vip;
            Viewer.curTotalRechage.text = "您的VIP等级已达满级!";
            Viewer.NextVipLV.text = "您的VIP等级已达满级!";
            Viewer.NeedDesc.text = string.Empty;
            Viewer.toNextGold.text = string.Empty;
            Viewer.buyBtn.gameObject.SetActive(false);
            return;
        }

        string sql = "SELECT * FROM sg_vipinfo WHERE vip=" + (cur_vip+1);
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        while (qr.Step()) {
            Viewer.curVipLV.text = "VIP" + cur_vip;
            
            Viewer.NextVipLV.text = "VIP" + qr.GetInteger("vip");
            Viewer.curTotalRechage.text = _root.getGoldStr(_root.UserInfo["bought"].AsInt);
            int neededGold = qr.GetInteger("need_gold") - _root.UserInfo["bought"].AsInt;
            Viewer.toNextGold.text = "" + neededGold;
            Viewer.NeedDesc.text = "需充值" + neededGold;
        }
    }

    public void on_buy_click(EventData e) {
        _root.payment("buy_vip");
    }

    public void on_close_click(EventData e) {
        _root.MVCManagerInc.del_control("C_VIPWelfare");
    }

    /// <summary>
    /// Resets the scroll position and calls Grid.Clear, then makes one row per id in isbuyvipgifts.
    /// The prefab copy becomes the row view, its model is built under this object, and init loads
    /// that gift id. Rows are 180 units apart, so index 2 sits at y = −360.
    /// </summary>
    public void Php_42_2(EventData e) {
        int i = 0;
        Viewer.UIScrollView.ResetPosition();
        Viewer.Grid.Clear();
        JSONArray arr = (e.Data as JSONNode)["content"]["isbuyvipgifts"].AsArray;
        foreach (JSONNode item in arr) {
            GameObject _gm = Instantiate(itemIns) as GameObject;
            _gm.transform.parent = insTransform;
            C_VIPWelfareItem _ctr = new C_VIPWelfareItem();
            _gm.name = "item" + i;
            _ctr.Build(_gm, transform);
            int id = item.AsInt;
            _ctr.Modeler.init(id);
            _ctr.Viewer.transform.parent = transform;
            RMUtils.ResetLocalPosFromUIPanel(_ctr.Viewer.transform, new Vector3(0, -i * 180, 0), transform);
            _ctr.Viewer.transform.localScale = Vector3.one;
            _ctr.Viewer.transform.localRotation = new Quaternion(0, 0, 0, 0);
            ++i;
        }
    }

    /// <summary>
    /// Stores the daimingci list as the shared gift status, reschedules the VIP red-tip check and
    /// notifies listeners through redCheck and TabRedChange.
    /// </summary>
    public void Php_40_2(EventData e) {
        _root.VIPWelfareInfo = (e.Data as JSONNode)["content"]["vipgifts"]["daimingci"];
        RedCheckInfo _red=RedCheckInfo.newItem (RedCheckInfo.TYPE_VIP);
		_red.checkNextRefreshTime ();
        EventCenter.instance().asyn_send(this, "redCheck");
        EventCenter.instance().violent_send( this , "TabRedChange", e.Data);
    }
}
