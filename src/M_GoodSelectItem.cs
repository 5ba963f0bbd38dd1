/*
 * Fills a selectable row from a Goods item and reports checkbox changes to one of three consumers,
 * chosen by the mType given to setInfo. Tag 1 sends index and value as a message to
 * C_RefineChoose. Tag 2 calls the equip-sell model with the good's id. Any other tag calls the
 * strengthen-choice model with the back id and caps selections at five. init must run before
 * setInfo fires events, and setInfo must run before change, since change reads goodInfo and
 * markTag.
 */
using UnityEngine;
using SimpleJSON;

public class M_GoodSelectItem : ModelBase
{
    public V_GoodSelectItem Viewer;

    public C_GoodSelectItem Controler;

    /// <summary>
    /// Row position, returned as "index" in the tag 1 message.
    /// </summary>
    int index;

    /// <summary>
    /// Selects both the price display in setInfo and the receiver of checkbox changes in change.
    /// </summary>
    int markTag;

    Goods goodInfo;

    public void init()
    {
        // NGUI's EventDelegate.Set replaces any existing handlers on the list, so repeated init
        // calls leave only this one handler.
        EventDelegate.Set(Viewer.Check.onChange, change);
    }

    public void setInfo(Goods good, int mIndex, int mType)
    {
        index = mIndex;

        markTag = mType;

        goodInfo = good;

        int stars = good.getStars();

        int type = good.getType();

        int cateGory = good.getCategory();

        Viewer.Name.text = _root.getTextColorByStars(stars) + good.getName();
        Viewer.Stars.text = stars.ToString();
        Viewer.Quality.text = good.getQuality().ToString();
        Viewer.TypeName.text = HeroUtil.getGoodTypeLabelByType(type, cateGory);
        Viewer.Intro.text = good.getBouns();

        //宝物是没有等级的
        if (type == 11)
        {
            // Treasures show a "+N" strengthen level and their forward level in place of the plain
            // level label.
            Viewer.TreasureLevel.text = "+" + good.getStrengthlevel();
            Viewer.TreasureDiamons.text = good.getForwardlevel().ToString();
            Viewer.Level.gameObject.SetActive(false);
        }
        else
        {
            Viewer.Level.text = good.getStrengthlevel().ToString();
            Viewer.TreasureDiamons.gameObject.SetActive(false);
            Viewer.TreasureLevel.gameObject.SetActive(false);
        }

        // The default price is sell copper plus strengthen coppers, so 100 and 50 show "150". Tag
        // 1 hides this price and tag 3 overwrites it with experience.
        Viewer.Price.text = (good.getSellcoppper() + good.getStrengthcoppers()).ToString();

        if (markTag == 1)
        {
            Viewer.Price.gameObject.SetActive(false);
        }
        else if (markTag == 3)
        {
            Viewer.CoinIcon.spriteName = "w_0211";
            Viewer.CoinIcon.MakePixelPerfect();

            Viewer.Price.text = (goodInfo.getSellexp() + goodInfo.getStrengthexp()).ToString();
            // Count and intro text appear only in the camp-battle and unlock-item bags. Because of
            // the else-if chain, tag 1 never reaches this display.
            if (BagParam.bagType == (int)BagType.CAMP_BATTLE_ITEM || BagParam.bagType == (int)BagType.UNLOCK_ITEM)
            {
                Viewer.Num.text = "数量：" + good.getCount();
                Viewer.Intro.text = good.getIntro();
            }

        }
        else if (BagParam.bagType == (int)BagType.CAMP_BATTLE_ITEM || BagParam.bagType == (int)BagType.UNLOCK_ITEM)
        {
            Viewer.Num.text = "数量：" + good.getCount();
            Viewer.Intro.text = good.getIntro();
        }

        // Goods of types 1 and 5 keep the prefab's own icon atlas; every other type switches to
        // ItemIconAtlas before the sprite name is set.
        if (goodInfo.getType() != 1 && goodInfo.getType() != 5)
        {
            Viewer.Icon.atlas = Viewer.ItemIconAtlas;
        }

        Viewer.Icon.spriteName = good.getSmallIcon();
        Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
    }

    public void setValue(bool mValue)
    {
        Viewer.Check.value = mValue;
    }

    /// <summary>
    /// Each flag boos[i] stands for items with i+1 stars, and only three flags are read. For
    /// example, {false,true,false} checks only 2-star goods. The array needs at least three
    /// entries.
    /// </summary>
    public void setValueByStar(bool[] boos)
    {
        bool bb = false;
        for (int i = 0; i < 3; i++)
        {
            if (boos[i] && i + 1 == goodInfo.getStars())
            {
                bb = true;
            }
        }

        setValue(bb);
    }

    public void change()
    {
        if (markTag == 1)
        {
            JSONNode az = new JSONClass();
            // Both values travel as strings; the bool becomes "True" or "False".
            az["index"] = index.ToString();
            az["value"] = Viewer.Check.value.ToString();
            _root.MVCManagerInc.send("C_RefineChoose", "onSelectChange", az);
        }
        else if (markTag == 2)
        {
            M_EquipSell _equipSell = _root.MVCManagerInc.get_model("C_EquipSell") as M_EquipSell;
            _equipSell.onSelectChange(goodInfo.getId(), Viewer.Check.value);
        }
        else
        {
            // If five items are already selected and the user has just checked this one, the check
            // is reverted, a limit tip is shown, and the model is not told.
            int sum = (_root.MVCManagerInc.get_model("strengthchoose") as M_StrengthChoose).getSelectNum();
            if (5 <= sum && Viewer.Check.value == true)
            {
                Viewer.Check.value = false;
                SceneConfig.instance().show_systemTips("选择数量已达上限");
                return;
            }

            (_root.MVCManagerInc.get_model("strengthchoose") as M_StrengthChoose).onSelectChange(goodInfo.getBackId(), Viewer.Check.value);
        }
    }
}
