/*
 * Fills one VIP gift row from the sg_vipgift row for its id and resolves up to four reward tools
 * from sg_tool. It uses the shared gift status to decide whether to offer the buy button, whose
 * click handler is attached 0.2 seconds after it is shown.
 */
using SimpleJSON;
using UnityEngine;

public class M_VIPWelfareItem : ModelBase {

    public V_VIPWelfareItem Viewer;
    public C_VIPWelfareItem Controler;
    private string giftid;
    private JSONNode _data;
    private int _type;

    /// <summary>
    /// The field keeps the gift id for the purchase request, while the parameter is decremented
    /// later to index the status list.
    /// </summary>
    public void init(int _type) {
        this._type = _type;
        string sql = "SELECT * FROM sg_vipgift WHERE id=" + _type;
        int[] _propIDs = new int[4]{0,0,0,0};
        int[] _nums = new int[4] { 0, 0, 0, 0 };
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        while (qr.Step()) {
            giftid = qr.GetString("id");
            Viewer.TotalRecharge.text = qr.GetString("vip");
            Viewer.BagName.text = qr.GetString("name");
            Viewer.rewardDesc.text = qr.GetString("description");
            _propIDs[0] = qr.GetInteger("toolid_1");
            _nums[0] = qr.GetInteger("num_1");
            _propIDs[1] = qr.GetInteger("toolid_2");
            _nums[1] = qr.GetInteger("num_2");
            _propIDs[2] = qr.GetInteger("toolid_3");
            _nums[2] = qr.GetInteger("num_3");
            _propIDs[3] = qr.GetInteger("toolid_4");
            _nums[3] = qr.GetInteger("num_4");
        }
        // All four slots are blanked first, so the view arrays need at least four entries, and
        // tool id 0 leaves a slot empty. A star value of "1" maps to props_2; any other value is
        // used directly, e.g. "3" gives props_3.
        for (int i = 0; i < 4; i++) {
            Viewer.MaterialIconlist[i].spriteName = "";
            Viewer.MaterialIconbglist[i].spriteName = "";
            Viewer.MaterialNumlist[i].text = "";
            if (_propIDs[i] > 0) {
                sql = "SELECT * FROM sg_tool WHERE id=" + _propIDs[i];
                qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
                while (qr.Step()) {
                    Viewer.MaterialIconlist[i].spriteName = qr.GetString("icon");
                    string stars = qr.GetString("stars");
                    Viewer.MaterialIconbglist[i].spriteName = "props_"+(stars.Equals("1")?(2)+"":(stars));
                    Viewer.MaterialNumlist[i].text = "" + _nums[i];
                }
            }
        }
        // The status entry is read at id − 1, so id 3 reads entry 2. Buying is offered only when
        // that entry is not bought and totalrecharge reaches nextitemneedgold; otherwise the label
        // shows nextitemneedgold.
        _type--;
        _data = _root.VIPWelfareInfo;
        if (!_data[_type]["isbought"].AsBool && _root.UserInfo["totalrecharge"].AsInt >= _data[_type]["nextitemneedgold"].AsInt) {
            Viewer.buyButton.gameObject.SetActive(true);
            Invoke("ButtonCanClick", 0.2f);
            
            Viewer.NeedRecharge.text = "";
        } else {
            Viewer.buyButton.gameObject.SetActive(false);
            Viewer.NeedRecharge.text = "需充值"+_data[_type]["nextitemneedgold"];
        }



    }

    void ButtonCanClick() {
        Viewer.buyButton.onClick.Add(new EventDelegate(this, "on_buyButton_click", new EventData(this)));
    }

    /// <summary>
    /// Sends 40-2 with gifttype "42" and the undecremented gift id, then deactivates the button.
    /// </summary>
    public void on_buyButton_click(EventData e) {
        JSONNode proxy = new JSONClass();
        proxy["code"] = "40-2";
        proxy["data"] = new JSONClass();
        proxy["data"]["gifttype"] = "42";
        proxy["data"]["id"].AsInt = _type;
        _root.NetProxyInc.send_to_socket_php(proxy,false);
        Viewer.buyButton.active = false;
    }
}
