/*
 * Drives the badge detail panel. Callers either store goods with getGoodsInfo and then call
 * setInfoA, or pass raw catalogue fields to setInfoB. Both fill the name, colour, stars and level
 * cap, plus an ability line looked up in the sg_affix table. The buttons close the panel through
 * the MVC manager, open the upgrade screen with a mode code, or swap to the replacement list.
 * EquipSoulPopup changes the bottom bar and position for the equipped-badge variant.
 */
using UnityEngine;
using SimpleJSON;

public class M_SoulInfo : ModelBase
{
    public V_SoulInfo Viewer;
    public C_SoulInfo Controler;
    //传给个升级按钮的徽章物品
    private Goods goodsInfo;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_CloseBtn_click",new EventData(this,null)));
        Viewer.CloseViewBtn.onClick.Add(new EventDelegate(this,"on_CloseViewBtn_click",new EventData(this,null)));
        Viewer.UpgradeBtn.onClick.Add(new EventDelegate(this,"on_UpgradeBtn_click",new EventData(this,null)));
        Viewer.CloseViewBtn2.onClick.Add(new EventDelegate(this,"on_CloseViewBtn2_click",new EventData(this,null)));
        Viewer.EquipedSoulUpgrade.onClick.Add(new EventDelegate(this,"on_EquipedSoulUpgrade_click",new EventData(this,null)));
        Viewer.EquipedSoulChange.onClick.Add(new EventDelegate(this,"on_EquipedSoulChange_click",new EventData(this,null)));
    }

    public void Destroy()
    {
    }

    //关闭视图按钮
    public void on_CloseBtn_click(EventData e)
    {
        _root.MVCManagerInc.del_control("C_SoulInfo");
    }
    //关闭视图按钮
    public void on_CloseViewBtn_click(EventData e)
    {
        _root.MVCManagerInc.del_control("C_SoulInfo");
    }
    //升级按钮
    public void on_UpgradeBtn_click(EventData e)
    {
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["UpgradeFightSoul"]);
        GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().setSoulInfo(goodsInfo,0,-1); //0表示徽章包中的徽章强化，-1表示没有意义，只有两个徽章一起时，才有作用
    }
    //关闭视图按钮
    public void on_CloseViewBtn2_click(EventData e)
    {
        // All three close buttons remove the same controller.
        _root.MVCManagerInc.del_control("C_SoulInfo");
    }
    //左下角第一个按钮升级
    //@indexNum为当前操作英雄的索引值
    public void on_EquipedSoulUpgrade_click(EventData e)
    {
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["UpgradeFightSoul"]);
        // The hero index comes from the squad screen and is passed as the third argument alongside
        // mode 3.
        int indexNum = GameObject.Find("C_Squad").GetComponent<M_Squad>().passHeroIndex();
        GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().setSoulInfo(goodsInfo,3,indexNum); //3表示编队强化徽章
    }
    //左下角第二个按钮替换
    public void on_EquipedSoulChange_click(EventData e)
    {
        //跳转到替换徽章界面
        C_SoulList tempC = new C_SoulList();
        _root.MVCManagerInc.add_control("C_SoulList",tempC);
        _root.MVCManagerInc.del_control("C_SoulInfo");
    }

    //在背包和翅膀阁中的调取方法
    public void setInfoA(){
        Goods tempGoods = goodsInfo;
        JSONNode _obj = _root.UserInfo;
        // The player's level, read from the user info JSON, sets the upgrade cap below.
        int _level = _obj["level"].AsInt;
        Viewer.SoulName.text = tempGoods.getName();
        //设置颜色
        setColor(tempGoods.getStars());
        Viewer.SoulType.text = tempGoods.getIntro();
        string tempNum = tempGoods.getStrengthlevel().ToString();
        // The level cap rises by 5 every 10 player levels: level 23 gives 23/10 = 2, so (2+1)*5 =
        // 15.
        string tempMaxLevel = ((_level/10+1)*5).ToString();
        Viewer.SoulLevel.text = tempNum+"/"+tempMaxLevel;
        int _star = tempGoods.getStars();
        setStarShow(_star); //设置星数
        Viewer.SoulPic.spriteName = tempGoods.getSmallIcon();
        string tempAbility = tempGoods.getAbilitydata();
        // Empty ability data marks an experience badge, so its sell experience is shown instead of
        // an affix.
        if(tempAbility == ""){
            Viewer.SoulTypeName.text = "经验:[ff00ff] +" + tempGoods.getSellexp().ToString();
        }else{
            // Ability data holds three '|'-separated fields: affix id, base value, and gain per
            // strength level.
            string[] tempData = tempAbility.Split("|"[0]);
            JSONNode temp;
            string soul = "";
            
            int affixId;
            // A non-numeric id leaves affixId at 0.
            int.TryParse(tempData[0], out affixId);
            string SQL1 = "SELECT * FROM sg_affix WHERE A ="+affixId;
            var _asset = new SQLiteQuery(_root.ConnDBInc.DB, SQL1);
            // The affix name is column B of the matching row; with several rows the last one wins,
            // and with none the name stays empty.
            while (_asset.Step()) {
                temp = _asset.GetOneData();
                soul = (string)temp["B"];
            }
            
            
            // The value scales with strength: data "7|10|2" at level 3 gives 10 + 3*2 = 16.
            int tempValue = int.Parse(tempData[1]) + int.Parse(tempNum)*int.Parse(tempData[2]);
            Viewer.SoulTypeName.text = soul + ":[ff00ff] +" + tempValue.ToString();
        }
    }

    //在图鉴中徽章信息传输
    public void setInfoB(string name,string intro,int star,string ability,string _sellExp,string _sprite){
        JSONNode _obj = _root.UserInfo;
        int _level = _obj["level"].AsInt;
        Viewer.SoulName.text = name;
        //设置颜色
        setColor(star);
        Viewer.SoulType.text = intro;
        string tempMaxLevel = ((_level/10+1)*5).ToString();
        Viewer.SoulPic.spriteName = _sprite;
        // Catalogue entries have no strength level, so the level reads 0 against the cap.
        Viewer.SoulLevel.text = "0"+"/"+tempMaxLevel;
        int _star = star;
        setStarShow(_star); //设置星数
        // Hides the upgrade control and the first close control, leaving only the alternate close
        // control.
        Viewer.UpgradeT.active = false;
        Viewer.CloseT1.active = false;
        Viewer.CloseT2.active = true;
        string tempAbility = ability;
        if(ability == ""){
            Viewer.SoulTypeName.text = "经验:[ff00ff] +" + _sellExp;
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
            // Shows the base value only, which matches strength level 0.
            Viewer.SoulTypeName.text = soul + ":[ff00ff] +" + tempData[1];
        }
    }
    //颜色设置
    public void setColor(int _star)
    {
        // Uses the same star-to-colour mapping as the tile; values outside 1-5 change nothing.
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
    //星形颜色设置
    public void setStarShow(int num){
        // Lights a fixed set of Stars indices for each count. For example, 3 lights indices 1-3
        // and 4 lights 5-8, so odd and even counts use different slots. Nothing here hides stars,
        // so each call adds to those already active.
        switch (num){
        case 1:
            Viewer.Stars[2].active = true;
            break;
        case 2:
            Viewer.Stars[6].active = true;
            Viewer.Stars[7].active = true;
            break;
        case 3:
            Viewer.Stars[1].active = true;
            Viewer.Stars[2].active = true;
            Viewer.Stars[3].active = true;
            break;
        case 4:
            Viewer.Stars[5].active = true;
            Viewer.Stars[6].active = true;
            Viewer.Stars[7].active = true;
            Viewer.Stars[8].active = true;
            break;
        case 5:
            Viewer.Stars[1].active = true;
            Viewer.Stars[2].active = true;
            Viewer.Stars[3].active = true;
            Viewer.Stars[4].active = true;
            Viewer.Stars[0].active = true;
            break;
        }
    }

    public void getGoodsInfo(Goods goods){
        goodsInfo = goods;
    }

    public void EquipSoulPopup(){
        Viewer.BottomT1.active = false;
        Viewer.BottomT2.active = true;
        // Moves the background's bottom anchor and the panel down for the equipped-badge layout.
        Viewer.BgRect.bottomAnchor.Set(0,-127);
        Viewer.transform.localPosition = new Vector3(0,-13.5f,0);
    }
}
