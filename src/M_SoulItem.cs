/*
 * Backs one row of the badge list. setInfo fills it from a Goods and builds its ability text from
 * sg_affix. The row's button opens the upgrade screen, or, after setSoulListItem relabels it, asks
 * the server to equip the badge. requestEquip first rejects a badge whose item category matches
 * another slot on the current hero, then sends message 18-10. The row listens for the 18-10 reply
 * from init until Destroy, and closes the list only if it sent the request.
 */
using UnityEngine;
using SimpleJSON;

public class M_SoulItem : ModelBase
{
    public V_SoulItem Viewer;
    public C_SoulItem Controler;
    private Goods goodsInfo;
    /// <summary>
    /// Set to 1 when this row's equip button is pressed, so only that row reacts to the shared
    /// 18-10 reply.
    /// </summary>
    private int mark;
    public void init()
    {
        Viewer.Upgrade.onClick.Add( new EventDelegate(this,"on_Upgrade_click",new EventData(this,null)) );
		Viewer.IconClick.onClick.Add( new EventDelegate(this,"on_Icon_click",new EventData(this,null)) );
        // Subscribes to the 18-10 reply; Destroy removes the subscription.
        EventCenter.instance().asyn_add(this,"Php_18_10");
    }
    
    public void Destroy()
    {
        EventCenter.instance().remove(this,"Php_18_10");
    }

    /*
     * I列表界面中的类型为装备时点击装备所执行的方法
     */
    public void requestEquip(){
        //获取英雄id，原物品id，徽章位置
        int[] _saveIds = new int[3];
        // Judging by their use below: [0] is the hero id, [1] the item id being replaced, and [2]
        // the slot position.
        _saveIds = GameObject.Find("C_Squad").GetComponent<M_Squad>().saveSoulIdAndHeroId();
        JSONArray tempArray = GameObject.Find("C_Squad").GetComponent<M_Squad>().passSoulsInfo();
        //新物品是否与剩余两个徽章属性类型想通，是则不让装备，直接返回
            int tempCategoryNum = 0;
            string SQL = "SELECT * FROM sg_item WHERE id = "+goodsInfo.getItemId();
            var _asset1 = new SQLiteQuery(_root.ConnDBInc.DB, SQL);
            while (_asset1.Step()) {
                // Category of the badge being equipped; it stays 0 if the item id has no row.
                tempCategoryNum = _asset1.GetOneData()["category"].AsInt;
            }
                string SQL1;
                for(int i=0; i<tempArray.Count; i++){
                    JSONNode _value = tempArray[i];
                    // Empty slots are skipped; each filled slot's first element is its item id.
                    if(_value != null){
                        int itemId;
                        int.TryParse((string)_value[0], out itemId);
                        SQL1 = "SELECT * FROM sg_item WHERE id = "+itemId;
                        var _asset2 = new SQLiteQuery(_root.ConnDBInc.DB, SQL1);
                        while (_asset2.Step()) {
                            int tempCategoryNum2 = _asset2.GetOneData()["category"].AsInt;
                                if(tempCategoryNum2 == tempCategoryNum){
                                    // A same-category badge is allowed only in the slot being
                                    // replaced, so swapping like for like still goes through.
                                    if(i != _saveIds[2]){
                                        SceneConfig.instance().show_systemTips("同类型徽章只能装备一个");
                                        return;
                                    }
                        }
                    }
                }
            }
            JSONNode _obj = new JSONClass();
            _obj["code"] = "18-10";
            _obj["data"] = new JSONClass();
            _obj["data"]["user_hero_id"].AsInt = _saveIds[0];
            _obj["data"]["new_user_item_id"].AsInt = goodsInfo.getId();
            _obj["data"]["old_user_item_id"].AsInt = _saveIds[1];
            _obj["data"]["position"].AsInt = _saveIds[2];
            // The list is closed later, in Php_18_10, not here.
            _root.NetProxyInc.send_to_socket_php(_obj, true);
    }

    public void Php_18_10(EventData e){
            // Every row receives the reply, so the mark keeps the other rows from acting.
            if(mark == 1){
                _root.MVCManagerInc.del_control("C_SoulList");
            }else{
                return;
            }
    }
    //根据数据库内容填充页面
    public void setInfo(Goods goods){
        goodsInfo = goods;
        Viewer.Level.text = goods.getStrengthlevel().ToString();
        Viewer.SoulName.text = goods.getName();
        Viewer.Star.text = goods.getStars().ToString();
        // The equipped-on label appears only when the goods carry a description.
        if(goods.getDes()!=null){
            Viewer.EquippedOn.text = goods.getDes();
            Viewer.EquippedOn.transform.active = true;
        }
        Viewer.Quality.text = goods.getQuality().ToString();
        Viewer.SoulPic.spriteName = goods.getSmallIcon();
        setColor(goods.getStars());
        string tempAbility = goods.getAbilitydata();
        string tempNum = goods.getStrengthlevel().ToString();
        if(tempAbility == ""){
            Viewer.Des.text = "经验+" + goods.getSellexp().ToString();
        }else{
            string[] tempData = tempAbility.Split("|"[0]);
            JSONNode temp;
            string soul = "";
            
            int affixId;
            int.TryParse(tempData[0], out affixId);
            string SQL1 = "SELECT * FROM sg_affix WHERE A ="+affixId;
            var _asset = new SQLiteQuery(_root.ConnDBInc.DB, SQL1);
            while (_asset.Step()) {
                temp = _asset.GetOneData();
                soul = (string)temp["B"];
            }
            // Uses the same formula as the detail panel: base value plus strength level times
            // per-level gain.
            int tempValue = int.Parse(tempData[1]) + int.Parse(tempNum)*int.Parse(tempData[2]);
            Viewer.Des.text = soul + "+" + tempValue.ToString();
        }
		
    }

    //升级链接
    public void on_Upgrade_click(EventData e){
        // Dispatches on the button's label text; setSoulListItem writes the equip label, and any
        // other text does nothing.
        if(Viewer.BtnType.text == "装 备"){
            mark =1;
            requestEquip();
        }else if(Viewer.BtnType.text == "升 级"){
            _root.MVCManagerInc.add_control_json(_root.MVCConfig["UpgradeFightSoul"]);
            GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().setSoulInfo(goodsInfo,0,-1);
        }
    }
    //点击打开详细信息
    public void on_Icon_click(EventData e){
        C_SoulInfo temp = new C_SoulInfo();
        _root.MVCManagerInc.add_control("C_SoulInfo",temp);
        // Stores the goods before setInfoA, which reads them.
        GameObject.Find("SoulInfo").GetComponent<M_SoulInfo>().getGoodsInfo(goodsInfo);
        GameObject.Find("SoulInfo").GetComponent<M_SoulInfo>().setInfoA();
    }
    public void setColor(int _star)
    {
        switch (_star)
        {
            case 1:
                Viewer.SoulName.color = Color.white;
                Viewer.SoulBg.spriteName = "zcard_0006_1";
                break;
            case 2:
                Viewer.SoulName.color = Color.white;
                Viewer.SoulBg.spriteName = "zcard_0006_1";
                break;
            case 3:
                Viewer.SoulName.color = Color.green;
                Viewer.SoulBg.spriteName = "zcard_0003_2";
                break;
            case 4:
                Viewer.SoulName.color = Color.cyan;
                Viewer.SoulBg.spriteName = "zcard_0004_3";
                break;
            case 5:
                Viewer.SoulName.color = new Color(1f,0.00f,0.89f,1f);
                Viewer.SoulBg.spriteName = "zcard_0005_4";
                break;
        }

    }
    /*
     * 在装备列表里面设置页面
     * 把物品点击关掉，把按钮变为装备，
     */
    public void setSoulListItem(){
        (Viewer.IconClick.transform.GetComponent("BoxCollider")  as BoxCollider).enabled = false;
        // Together with the disabled icon collider, this label turns the row into an equip choice
        // whose icon no longer opens details.
        Viewer.BtnType.text = "装 备";
    }
}
