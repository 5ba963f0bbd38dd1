/*
 * Model for the hero advancement screen, which shows a hero before and after one more advancement
 * step, together with the copper, items and heroes that step needs. initView renders both sides
 * from a Hero and a return mode, and AddEventListener wires the buttons and the Php_18_2 listener.
 * on_forward_click sends the advancement request; Php_18_2 refreshes data, re-renders, plays a
 * transition effect and schedules advanceSuccess. animationOn is set between the reply and the
 * success panel and blocks the advance and select buttons meanwhile. Destroy must be called to
 * drop the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class M_GeneralsAdvanced : ModelBase
{
    public V_GeneralsAdvanced Viewer;
    public C_GeneralsAdvanced Controller;
    /// <summary>
    /// Hero currently displayed. It is replaced on every initView, so after a successful
    /// advancement it holds the reloaded hero.
    /// </summary>
    private Hero heroInfo;
    /// <summary>
    /// Return mode passed to initView: 1 goes back to the squad screen, any other value back to the
    /// hero list (M_GeneralsItem passes 2).
    /// </summary>
    private int markTag;
    private bool animationOn = false;

    public M_GeneralsAdvanced()
    {

    }

    public void init()
    {
        AddEventListener();
    }

    /// <summary>
    /// Fills index 0 of each paired view array with the current hero. When the hero can still
    /// advance, it fills index 1 with next-level values and lists the requirements; otherwise it
    /// shows the ToTop panel and returns early.
    /// </summary>
    public void initView(Hero hero, int _markTag)
    {
        this.heroInfo = hero;
        this.markTag = _markTag;

        SceneConfig scenceConfig = SceneConfig.instance();

        Viewer.Icon[0].mainTexture = scenceConfig.LoadTexture("DialogHead/" + heroInfo.getQuanjiangpic2());
        Viewer.Icon[0].MakePixelPerfect();
        Viewer.Name[0].text = _root.getTextColorByStars(heroInfo.getColor()) + heroInfo.getName();
        Viewer.ForwardLevel[0].text = "+" + heroInfo.getForwardlevel();
        Viewer.Level[0].text = heroInfo.getStrengthlevel().ToString();
        Viewer.QuatityLevel[0].text = heroInfo.getQuality().ToString();
        Viewer.NationIcons[0].spriteName = HeroUtil.getNationSpriteName(heroInfo.getNation(), heroInfo.getStars());
        Viewer.Hp[0].text = HeroUtil.caculate_hp(heroInfo).ToString();
        Viewer.Attack[0].text = HeroUtil.caculate_atk(heroInfo).ToString();
        Viewer.Def[0].text = HeroUtil.caculate_def(heroInfo).ToString();
        Viewer.MDef[0].text = HeroUtil.caculateMagicDef(heroInfo).ToString();

        int stars = heroInfo.getStars();
        Viewer.IconBg[0].color = HeroUtil.bgColor(stars);

        // Only switches stars on; the loop bound caps the count at LStars.Length.
        for (int i = 0; i < Viewer.LStars.Length; i++)
        {
            if (i < stars)
            {
                Viewer.LStars[i].SetActive(true);
            }
        }

        // 是否是满级英雄
        Viewer.RightBody.SetActive(true);
        // 0级英雄，满级
        if (heroInfo.getPosition() == 0
            && heroInfo.getForwardlevel() >= 6)
        {
            // Reached when position is 0 and forward level is at least 6; any other hero stops at
            // level 7 in the next branch. Both branches hide the comparison side and every
            // requirement slot, show zero cost and the ToTop panel, and skip the rest of the
            // method.
            Viewer.RightBody.SetActive(false);

            //如果是满级神将，显示阵前面板
            for (int i = 0; i < Viewer.Items.Length; i++)
            {
                Viewer.Items[i].SetActive(false);
            }

            Viewer.CostMoney.text = "0";
            Viewer.ToTop.SetActive(true);
            return;
        }
        else if(heroInfo.getForwardlevel() >= 7)    // 普通英雄
        {
            Viewer.RightBody.SetActive(false);

            //如果英雄进阶次数达到上限 显示阵前面板
            for (int i = 0; i < Viewer.Items.Length; i++)
            {
                Viewer.Items[i].SetActive(false);
            }

            Viewer.CostMoney.text = "0";
            Viewer.ToTop.SetActive(true);
            return;
        }

        // From here the hero can advance, so the maxed-out panel is hidden again in case an
        // earlier render, such as the one before a successful advancement, showed it.
        Viewer.ToTop.SetActive(false);
        
        Viewer.Icon[1].mainTexture = scenceConfig.LoadTexture("DialogHead/" + heroInfo.getQuanjiangpic2());
        Viewer.Icon[1].MakePixelPerfect();
        Viewer.Name[1].text = _root.getTextColorByStars(heroInfo.getColor()) + heroInfo.getName();
        // The right side shows the level after this step, e.g. +3 becomes +4.
        Viewer.ForwardLevel[1].text = "+" + (heroInfo.getForwardlevel() + 1).ToString();
        Viewer.Level[1].text = heroInfo.getStrengthlevel().ToString();
        Viewer.QuatityLevel[1].text = heroInfo.getQuality().ToString();
        Viewer.IconBg[1].color = HeroUtil.bgColor(stars);

        for (int i = 0; i < Viewer.LStars.Length; i++)
        {
            if (i < stars)
            {
                Viewer.RStars[i].SetActive(true);
            }
        }

        // Both sides use the same background style: heroes with five or more stars get the senior
        // background and no low sprite, others get the star-based low sprite.
        for (int j = 0; j < 2; j++)
        {
            if (4 < stars)
            {
                Viewer.SeniorHeroBg[j].gameObject.SetActive(true);
                Viewer.LowHeroBg[j].spriteName = string.Empty;
            }
            else
            {
                Viewer.SeniorHeroBg[j].gameObject.SetActive(false);
                Viewer.LowHeroBg[j].spriteName = _root.getHeroIconBgSpriteByStars(stars);
            }
        }

        Viewer.NationIcons[1].spriteName = HeroUtil.getNationSpriteName(heroInfo.getNation(), heroInfo.getStars());

        // The shared Hero object is bumped one level so the stat helpers compute next-level
        // values, then restored two calls later. Without the restore, the forwardStep row chosen
        // below would be read one level too high.
        heroInfo.setForwardlevel(heroInfo.getForwardlevel() + 1);
        Viewer.Hp[1].text = HeroUtil.caculate_hp(heroInfo, false).ToString();
        Viewer.Attack[1].text = HeroUtil.caculate_atk(heroInfo, false).ToString();
        Viewer.Def[1].text = HeroUtil.caculate_def(heroInfo, false).ToString();
        Viewer.MDef[1].text = HeroUtil.caculateMagicDef(heroInfo, false).ToString();
        heroInfo.setForwardlevel(heroInfo.getForwardlevel() - 1);
        
        //-----------开始进阶神将,刷新进阶所需物品
        string[][] forwardStep = StringUtil.str2Array((string)heroInfo.getForwardstep());
        // Each forwardStep row matches a forward level; column 1 of the current level's row holds
        // the template id of the next step, e.g. level 2 reads forwardStep[2][1].
        string templaetId = forwardStep[heroInfo.getForwardlevel()][1];
        SimpleJSON.JSONNode jsonNode = _root.heroService.getHeroForwardData(templaetId);
        // Without forward data for that template, the requirement slots and cost are left
        // untouched.
        if (null == jsonNode)
        {
            return;
        }

        //将进阶所需物品栏全都隐藏
        for (int j = 0; j < Viewer.Items.Length; j++)
        {
            Viewer.Items[j].SetActive(false);
        }

        //更新进阶花费
        Viewer.CostMoney.text = (string)jsonNode["copper"];

        string itemNeed = jsonNode["items"];
        // needsTag is the next free requirement slot, shared by items and heroes. Two item entries
        // and one hero entry fill slots 0, 1 and 2, so Items and its parallel arrays need at least
        // that many entries.
        int needsTag = 0;
        //显示进阶需要的物品
        if (string.Empty != itemNeed)
        {
            Goods sample = null;
            List<Goods> sampleList = null;
            // Each row of the requirement string is an item id followed by the required amount.
            string[][] needGoodsData = StringUtil.str2Array(itemNeed);
            for (int j = 0; j < needGoodsData.Length; j++)
            {
                sampleList = _root.BagDataInc.getGoodsByItemId(int.Parse(needGoodsData[j][0]), true);
                Viewer.Items[needsTag].SetActive(true);
                int needNum = int.Parse(needGoodsData[j][1]);
                // haveNum counts matching bag entries. With none, a sample is loaded only for its
                // icon and 0/need is shown in red. With several, the entry count is compared with
                // the need. With exactly one, that entry's own stack count is compared, e.g. one
                // stack of 3 against a need of 5 shows red 3/5.
                int haveNum = sampleList.Count;

                if (0 == haveNum)
                {
                    sample = _root.BagDataInc.LoadSampleById(needGoodsData[j][0]);
                    Viewer.ItemNums[needsTag].text = "[ff0000]0/" + needNum;
                }
                else
                {
                    sample = sampleList[0];
                    if (1 < haveNum)
                    {
                        if (haveNum < needNum)
                        {
                            Viewer.ItemNums[needsTag].text = "[ff0000]" + haveNum + "/" + needNum;
                        }
                        else
                        {
                            Viewer.ItemNums[needsTag].text = "[00ff00]" + haveNum + "/" + needNum;
                        }
                    }
                    else
                    {
                        if (sample.getCount() < needNum)
                        {
                            Viewer.ItemNums[needsTag].text = "[ff0000]" + sample.getCount() + "/" + needNum;
                        }
                        else
                        {
                            // A single stack that covers the need is shown in white, while the
                            // several-entries case uses green.
                            Viewer.ItemNums[needsTag].text = "[ffffff]" + sample.getCount() + "/" + needNum;
                        }
                    }
                }

                // Item slots switch the shared icon sprite to the item atlas; hero slots below
                // switch it to the hero atlas.
                Viewer.ItemIcons[needsTag].atlas = Viewer.ItemIconAtlas;
                Viewer.ItemIcons[needsTag].spriteName = sample.getSmallIcon();
                Viewer.ItemIconBgs[needsTag].spriteName = HeroUtil.getEquipIconBgSprite(sample.getStars());

                needsTag++;
            }
        }

        //显示进阶所需英雄
        string heroNeed = jsonNode["card"];
        if (string.Empty != heroNeed)
        {
            Hero sample = null;
            List<Hero> sampleList = null;
            // Hero requirements continue from the slot after the last item, and owned copies are
            // counted as list entries.
            string[][] needHeroData = StringUtil.str2Array(heroNeed);
            for (int j = 0; j < needHeroData.Length; j++)
            {
                sampleList = _root.heroService.getHerosByHeroId(needHeroData[j][0], true);
                Viewer.Items[needsTag].SetActive(true);
                int needNum = int.Parse(needHeroData[j][1]);
                if (sampleList.Count < 1)
                {
                    sample = _root.heroService.LoadSampleById(needHeroData[j][0]);
                    Viewer.ItemNums[needsTag].text = "[ff0000]0/" + needNum;
                }
                else
                {
                    sample = sampleList[0];
                    if (sampleList.Count < needNum)
                    {
                        Viewer.ItemNums[needsTag].text = "[ff0000]" + sampleList.Count + "/" + needNum;
                    }
                    else
                    {
                        Viewer.ItemNums[needsTag].text = "[00ff00]" + sampleList.Count + "/" + needNum;
                    }
                }
                Viewer.ItemIcons[needsTag].atlas = Viewer.HeroIconAtlas;
                Viewer.ItemIcons[needsTag].spriteName = sample.getHeroIcon();
                Viewer.ItemIconBgs[needsTag].spriteName = HeroUtil.getEquipIconBgSprite(sample.getStars());

                needsTag++;
            }
        }
    }
    
    private void AddEventListener()
    {
        // Registers this model for the Php_18_2 event; Destroy removes the same registration.
        EventCenter.instance().asyn_add(this, "Php_18_2");

        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this)));
        Viewer.AdvancedBtn.onClick.Add(new EventDelegate(this, "on_forward_click", new EventData(this)));
        Viewer.SelectHeroBtn.onClick.Add(new EventDelegate(this, "on_selectHero_click", new EventData(this)));
    }

    /**
         * 进阶返回线程
         */
    private void Php_18_2(EventData _v)
    {
        // A code of 0 means success. Whatever the code, the checkNextNode event is still sent
        // afterwards.
        int _code = (_v.Data as SimpleJSON.JSONNode)["code"].AsInt;
        if (0 == _code)
        {
            SimpleJSON.JSONNode _content = (_v.Data as SimpleJSON.JSONNode)["content"];
            // Bag, hero list and purse are refreshed before the hero is reloaded by back id, so
            // the re-render reads the advanced data.
            _root.BagDataInc.analyseArrayDatas(_content["itemlist"].AsArray, false);
            _root.heroService.updateHeroList(_content);
            _root.RefreshPurse(_content["purse"]);
            initView(_root.heroService.loadDataByBackId(heroInfo.getBackId()), markTag);

            // animationOn blocks further advance clicks until advanceSuccess runs 0.9 seconds
            // later via Invoke.
            animationOn = true;
            Transform effect = UnityEngine.Object.Instantiate(Viewer.zhuangchangMC as Transform) as Transform;
            effect.parent = Viewer.transform;
            effect.localPosition = Vector3.zero;
            effect.localScale = Vector3.one;

            Invoke("advanceSuccess", 0.90f);
        }

        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }

    /// <summary>
    /// Opens the success panel for heroInfo, which by now is the hero reloaded in Php_18_2, then
    /// releases the click guard.
    /// </summary>
    private void advanceSuccess()
    {
        Transform advanceSuccessPanel = UnityEngine.Object.Instantiate(Viewer.AdvanceSuccessPanel as Transform) as Transform;
        advanceSuccessPanel.parent = Viewer.transform;
        advanceSuccessPanel.localPosition = Vector3.zero;
        advanceSuccessPanel.localScale = Vector3.one;

        HeroAdvanceSuccess controler = advanceSuccessPanel.GetComponent<HeroAdvanceSuccess>();
        controler.initData(heroInfo);

        animationOn = false;
    }

    private void on_selectHero_click()
    {
        if (animationOn)
        {
            return;
        }
    }

    /// <summary>
    /// Ignored during the success animation, and at forward level 7 or more a tip is shown instead.
    /// Otherwise it sends request 18-2 with the hero's back id; the Php_18_2 listener handles the
    /// result.
    /// </summary>
    private void on_forward_click()
    {
        if (animationOn)
        {
            return;
        }

        if (7 <= heroInfo.getForwardlevel())
        {
            SceneConfig.instance().show_systemTips("该精灵进阶次数已达上限");
            return;
        }

        SimpleJSON.JSONNode _v = new SimpleJSON.JSONClass();
        _v["code"] = "18-2";
        _v["data"] = new SimpleJSON.JSONClass();
        _v["data"]["user_hero_id"] = heroInfo.getBackId();
        _root.NetProxyInc.send_to_socket_php(_v, true);
    }

    private void on_return_click()
    {
        // Both branches end with this controller deleted, so only markTag decides which screens
        // come back.
        if (markTag == 1)
        {
            _root.MVCManagerInc.hide_control("C_PeopleInfo");
            _root.MVCManagerInc.add_control("C_Squad", null);
        }
        else
        {
            _root.MVCManagerInc.add_control("C_PeopleInfo", null);
            _root.MVCManagerInc.add_control("C_Generals", null);
        }

        _root.MVCManagerInc.del_control("C_GeneralsAdvanced");
    }

    /// <summary>
    /// Drops the Php_18_2 listener and releases textures loaded through SceneConfig, such as the
    /// DialogHead portraits from initView.
    /// </summary>
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_18_2");
        SceneConfig.instance().ReleaseTexture();
    }
}
