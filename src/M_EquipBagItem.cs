/*
 * Drives one row of the bag list: SetInfo fills its labels, icon and button visibility from a
 * Goods entry and a markTag that says which list the row belongs to. Icon and button clicks then
 * open detail, strength, use, equip or combine screens for that entry according to the same
 * markTag. After a button action that does not return early, the row sends a "checkNextNode"
 * event.
 */
using UnityEngine;
using System.Collections.Generic;


public class M_EquipBagItem : ModelBase
{

    public V_EquipBagItem Viewer;
    public C_EquipBagItem Controler;


    private string backId;
    //物品类别
    private int category;

    /// <summary>
    /// Values used: 1 equipment, 2 equip-to-squad choice, 3 bag prop, 4 treasure, 5 equipment
    /// fragment; M_EquipBag passes 1 or 5.
    /// </summary>
    private int markTag;
    private Goods goodInfo;

    /// <summary>
    /// Only the icon handler is attached here; the row's action buttons get theirs in the first
    /// SetInfo call.
    /// </summary>
    public void init()
    {
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_icon_click", new EventData(this, null)));
    }

    public void Destroy() { }

    public void Awake()
    {

    }

    private void on_icon_click()
    {
        // Tag 2 and tags not listed do nothing on an icon click.
        switch (markTag)
        {
            case 1:
                if (0 < goodInfo.getSuit_id())
                {
                    C_SuitEquipInfo fip = new C_SuitEquipInfo();
                    // Suit and plain equipment both register under "C_EquipInfo"; suit pieces are
                    // the ones with a positive suit id.
                    _root.MVCManagerInc.add_control("C_EquipInfo",fip);
                    fip.Modeler.SetInfo(goodInfo,1);
                }
                else
                {
                    C_EquipInfo fip = new C_EquipInfo();
                    _root.MVCManagerInc.add_control("C_EquipInfo", fip);
                    (fip.Modeler as M_EquipInfo).SetInfo(goodInfo, 1);
                }
                break;
            case 2:
                break;
            case 4:
                C_TreasureInfo treasureControl = new C_TreasureInfo();
                _root.MVCManagerInc.add_control("C_TreasureInfo", treasureControl);
                (treasureControl.Modeler as M_EquipInfo).SetInfo(goodInfo, 3);
                break;
            case 3:
                C_PropItemTips c_tips = new C_PropItemTips();
                _root.MVCManagerInc.add_control("C_PropItemTips", c_tips);
                (c_tips.Modeler as M_PropItemTips).setGoodInfo(goodInfo);
                break;

        }
    }

    //入口
    public void on_btns_click(EventData e)
    {
        // e.Name is the index of the clicked button in Viewer.Btns, as assigned in SetInfo.
        switch (e.Name)
        {
            case "0":
                //1 为装备类型
                if (1 == markTag)
                {
                    C_EquipStrength c_equipstrength = new C_EquipStrength();
                    _root.MVCManagerInc.add_control("C_EquipStrength", c_equipstrength);
                    (c_equipstrength.Modeler as M_EquipStrength).setInfo(goodInfo, 1);
                    // Hides the bag so the strength screen replaces it; the treasure branch does
                    // not hide anything.
                    _root.MVCManagerInc.hide_control("C_EquipBag");
                }
                else if (markTag == 4)
                {
                    C_TreasureStrength c_equipstrength = new C_TreasureStrength();
                    _root.MVCManagerInc.add_control("C_TreasureStrength", c_equipstrength);
                    (c_equipstrength.Modeler as M_TreasureStrength).setInfo(goodInfo, 3);
                }
                break;
            case "1":
                if (1 == markTag)
                {
                    // Returning here skips the "checkNextNode" event at the end.
                    SceneConfig.instance().show_systemTips("功能暂未开放");
                    return;
                }
				//碎片合成
				if(markTag == 5)
				{
					M_EquipBag equipBag = (_root.MVCManagerInc.get_model("C_EquipBag") as M_EquipBag);
					// Looks up the bag model through the MVC manager and sends this row's back id
					// as the combine request.
					equipBag.onEquipSpCombine(backId);
				}
                break;
            case "2":
                if (markTag == 2)
                {
                    // Equips the goods to the squad, then closes the change-equipment screen.
                    M_Squad sd = (_root.MVCManagerInc.get_model("C_Squad") as M_Squad);
                    sd.onEquipClick(goodInfo);
                    M_ChangeEquip cd = (_root.MVCManagerInc.get_model("C_ChangeEquip") as M_ChangeEquip);
                    cd.on_Close_click();
                }
                else if (markTag == 3)
                {
                    M_Bag model = _root.MVCManagerInc.get_model("C_Bag") as M_Bag;
                    model.onGoodsUse(goodInfo);
                }
                break;
            case "3":
                if (markTag == 4)
                {
                    SceneConfig.instance().show_systemTips("功能暂未开放");
                    return;
                }
                break;
        }
        // Sent after every button action except the ones that returned early above.
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }

    /// <summary>
    /// boo must be true only the first time a row is filled; each true call adds another handler to
    /// every button.
    /// </summary>
    public void SetInfo(Goods good, bool boo,int _markTag)
    {
        goodInfo = good;
        markTag = _markTag;
        this.category = good.getCategory();
        Viewer.Type.text = HeroUtil.getGoodTypeLabelByType((int)good.getType(), good.getCategory());

        //物品名称
        Viewer.Name.text = _root.getTextColorByStars((int)good.getStars()) + good.getName();

        Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite((int)good.getStars());

        //装备与宝物类型
        if (1 == markTag || markTag == 2 || markTag == 4)
        {
            // Tags 1, 2 and 4 show equipment stats; each then hides the buttons its tag does not
            // use.
            Viewer.Des.text = good.getDes();
            Viewer.Star.text = good.getStars().ToString();
            Viewer.Level.text = good.getStrengthlevel().ToString();
            Viewer.Bouns.text = good.getBouns();
            Viewer.Quality.text = good.getQuality().ToString();
            if (1 == markTag)
            {
                Viewer.Btns[2].gameObject.SetActive(false);
                Viewer.Btns[3].gameObject.SetActive(false);
            }
            else if (markTag == 2)
            {
                Viewer.Btns[0].gameObject.SetActive(false);
                Viewer.Btns[1].gameObject.SetActive(false);
                Viewer.Btns[3].gameObject.SetActive(false);
            }
            else
            {
                Viewer.Btns[2].gameObject.SetActive(false);
                Viewer.Btns[1].gameObject.SetActive(false);
            }

            // The suit effect is shown only for goods with a suit id above 0.
            if (0 < good.getSuit_id())
            {
                Viewer.SuitEffect.SetActive(true);
            }
            else
            {
                Viewer.SuitEffect.SetActive(false);
            }
        }
			//碎片与道具类型
			else if(markTag == 5 || markTag == 3)
			{
				// Tags 3 and 5 show a count and intro text instead of stats.
				int temp = good.getCount() ;
			
				Viewer.Num.text = "数量："+temp ;
				Viewer.Des.text = good.getIntro();
				// Combining needs the full amount: with 30 needed, a count of 30 shows the combine
				// button and 29 shows the not-collected mark instead.
				if(good.getCombineneeds() <=temp )
				{
					Viewer.NotClooected.SetActive(false);
					Viewer.Btns[1].gameObject.SetActive(true);
				}else
				{
					Viewer.NotClooected.SetActive(true);
					Viewer.Btns[1].gameObject.SetActive(false);
				}

				// Goods of type 10 never show button 2.
				if(good.getType() == 10)
				{
					Viewer.Btns[2].gameObject.SetActive(false);
				}

				// Props (tag 3) hide buttons 0 and 1 and the not-collected mark; fragments hide
				// button 2.
				if(markTag == 3)
				{
					Viewer.Btns[0].gameObject.SetActive(false);
					Viewer.Btns[1].gameObject.SetActive(false);
					Viewer.NotClooected.SetActive(false);
				}else
				{
					Viewer.Btns[2].gameObject.SetActive(false);
				}
			}

		// Types other than 1 and 5 switch the icon to the item atlas; types 1 and 5 keep the atlas
		// the view already has.
		if(good.getType() != 1 && good.getType() != 5)
		{
			Viewer.Icon.atlas = Viewer.ItemIconAtlas;
		}
        Viewer.Icon.spriteName = good.getSmallIcon() ;
		Viewer.IconB.normalSprite = good.getSmallIcon();

        // Button indices 0, 1, 2 … follow Viewer.Btns order and match the cases in on_btns_click.
        if (boo)
        {
            int temp = 0;
            foreach (MVCEventTrigger trigger in Viewer.Btns)
            {
                trigger.onClick.Add(new EventDelegate(this, "on_btns_click", new EventData(this, temp.ToString())));
                temp++;
            }
        }
        // Stored last; on_btns_click sends it as the item id for a fragment combine.
        backId = good.getBackId();
    }
}
