/*
 * Model for the hero selling screen. init builds the pooled lists once, registers the Php_18_3
 * listener and buttons, then SellInit fills a scroll grid with the sellable heroes. onSelectChange
 * adds or removes an id and recomputes the total price. Selling asks for confirmation in a tip
 * panel and sends request 18-3 with the selected ids; on success Php_18_3 refreshes data, clears
 * the selection and rebuilds the list. Selection by star goes through a separate panel whose
 * result arrives in onSellHeroByStarConfirm.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class M_GeneralsSell : ModelBase
{
    public C_GeneralsSell Controler;

    public V_GoodsSell Viewer;
    private List<C_HeroSelectItem> itemList;

    private List<string> selectIds;

    private int sellPrice;

    public M_GeneralsSell()
    {

    }

    public void init()
    {
        // The null check makes repeated init calls keep the pooled rows and the current selection.
        if (null == itemList)
        {
            itemList = new List<C_HeroSelectItem>();
            selectIds = new List<string>();
            sellPrice = 0;
        }

        EventCenter.instance().asyn_add(this, "Php_18_3");

        Viewer.SellBtn.onClick.Add(new EventDelegate(this, "on_Sell_Click", new EventData(this)));
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_Return_Click", new EventData(this)));
        Viewer.StarSortBtn.onClick.Add(new EventDelegate(this, "on_StarSort_Click", new EventData(this)));

        SellInit();
    }

    private void on_Return_Click(EventData e)
    {
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Generals"]);
    }

    private void on_Sell_Click()
    {
        // With an empty selection only a tip is shown; otherwise confirmation runs onSellConfirm
        // through the tip panel callback.
        if (selectIds.Count == 0)
        {
            SceneConfig.instance().show_systemTips("未选择出售精灵");
            return;
        }

        Transform tip_panel = UnityEngine.Object.Instantiate(Viewer.TipsPanel as Transform) as Transform;
        tip_panel.parent = SceneConfig.instance().NGUIRoot;
        tip_panel.localScale = new Vector3(1, 1, 1);
        tip_panel.localPosition = new Vector3(0, 0, 0);
        TipPanel scpTip = tip_panel.GetComponent<TipPanel>();
        scpTip.confirm = new TipPanel.ConfirmCallBack(onSellConfirm);
        scpTip.init("提示", "您已经选择出售" + selectIds.Count + "个精灵，" + "总计出售获得" + sellPrice + "金币");
    }

    private void on_StarSort_Click()
    {
        Transform transSellHeroByStarPanel = UnityEngine.Object.Instantiate(Viewer.SellByStar as Transform) as Transform;
        transSellHeroByStarPanel.parent = SceneConfig.instance().NGUIRoot;
        transSellHeroByStarPanel.localScale = new Vector3(1, 1, 1);
        transSellHeroByStarPanel.localPosition = new Vector3(1, 1, 1);
        SellEquipByStar sellEquipPanel = transSellHeroByStarPanel.GetComponent<SellEquipByStar>();
        sellEquipPanel.init(_root);
        sellEquipPanel.setMarkTag(2);
    }

    private void onSellConfirm()
    {
        SimpleJSON.JSONNode _v = new SimpleJSON.JSONClass();
        _v["code"] = "18-3";
        _v["data"] = new SimpleJSON.JSONClass();
        SimpleJSON.JSONArray _sellarry = new SimpleJSON.JSONArray();
        int len = (int)selectIds.Count;

        // Ids go into the JSON array in selection order.
        for (int i = 0; i < len; i++)
        {
            _sellarry[i] = selectIds[i];
        }
        _v["data"]["user_hero_ids"] = _sellarry;
        _root.NetProxyInc.send_to_socket_php(_v, true);
    }

    /** 初始化出售精灵界面*/
    private void SellInit()
    {
        // Rows are pooled: existing rows are reused for the first heroes, new ones are
        // instantiated under the grid for the rest, and surplus rows are hidden. For example, with
        // 5 pooled rows and 3 heroes, rows 0 to 2 are refilled and rows 3 and 4 are hidden.
        List<Hero> hList = _root.heroService.getAllHeros();
        //筛选
        hList = heroListSort(hList);
        int _len1 = hList.Count;
        int _len2 = itemList.Count;
        C_HeroSelectItem scpItem;

        Transform itemsParentTrans = Viewer.ScrollGrid.transform;
        for (int i = 0; i < _len1; i++) //创建
        {
            if (i < _len2)
            {
                scpItem = itemList[i];
            }
            else
            {
                Transform trans = UnityEngine.Object.Instantiate(Viewer.HeroSellItem as Transform) as Transform;
                trans.parent = itemsParentTrans;
                trans.gameObject.name = i.ToString();
                trans.localPosition = Vector3.zero;
                trans.localScale = Vector3.one;

                scpItem = new C_HeroSelectItem();
                scpItem.Build(trans.gameObject, transform);
                itemList.Add(scpItem);
            }

            scpItem.Modeler.setInfo(hList[i], i, 3);
            // Every shown row starts unticked.
            scpItem.Modeler.setValue(false);
        }

        Viewer.StarSortBtn.gameObject.SetActive(true);

        for (int i = _len1; i < _len2; i++)//删除
        {
            scpItem = itemList[i];
            scpItem.setViewActive(false);
        }

        refrashSellNums();

        return;

    }

    private void refrashSellNums()
    {
        // The total is rebuilt from scratch by loading each selected hero and summing its sell
        // copper, so it stays right after any add or remove.
        sellPrice = 0; ;
        Viewer.SellNum.text = selectIds.Count.ToString();
        foreach (string _id in selectIds)
        {
            Hero hInfo = _root.heroService.loadDataByBackId(_id);
            sellPrice += hInfo.getSellcopper();
        }
        Viewer.SellMoney.text = sellPrice.ToString();
    }

    public void onSelectChange(string _id, bool boo)
    {
        if (boo)
        {
            selectIds.Add(_id);
        }
        else
        {
            // Remove drops only the first matching id.
            selectIds.Remove(_id);
        }
        refrashSellNums();
    }

    public void onSellHeroByStarConfirm(bool[] _status)
    {
        // Each row receives the whole per-star flag array and applies it itself.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Modeler.setValueByStar(_status);
        }
    }

    /**
         * 出售精灵线程
         */
    private void Php_18_3(EventData _v)
    {
        int _code = (_v.Data as SimpleJSON.JSONNode)["code"].AsInt;

        if (0 == _code)  //获得初始化数据
        {
            SimpleJSON.JSONNode _content = (_v.Data as SimpleJSON.JSONNode)["content"];
            _root.heroService.updateHeroList(_content);
            _root.RefreshPurse(_content["purse"]);

            // sellPrice still holds the sold total here. SellInit below calls refrashSellNums,
            // which resets it from the now empty selection, so this tip must come first.
            SceneConfig.instance().show_systemTips("出售成功," + "获得" + sellPrice + "金币");
            selectIds.Clear();
            SellInit();
        }
    }

    //筛选可出售的精灵，按出售价格从高到低排列
    public List<Hero> heroListSort(List<Hero> herolist)
    {
        List<Hero> heroListSwap = new List<Hero>();
        foreach (Hero hero in herolist)
        {
            // Only heroes with a negative position, at most four stars and forward level 0 are
            // kept.
            if (hero.getPosition() < 0 && hero.getStars() <= 4 && hero.getForwardlevel() == 0)
            {
                heroListSwap.Add(hero);
            }
        }
        Hero heroSwap;
        int length = heroListSwap.Count;
        // Exchange sort, descending by sell copper: prices 10, 30, 20 become 30, 10, 20 after the
        // first pass and 30, 20, 10 after the second. Equal prices keep no guaranteed order.
        for (int i = 0; i < length; i++)
        {
            for (int j = i + 1; j < length; j++)
            {
                if (heroListSwap[i].getSellcopper() < heroListSwap[j].getSellcopper())
                {
                    heroSwap = heroListSwap[j];
                    heroListSwap[j] = heroListSwap[i];
                    heroListSwap[i] = heroSwap;
                }
            }
        }
        return heroListSwap;
    }

    public void Destroy()
    {
        // Removes the Php_18_3 listener added in init.
        EventCenter.instance().remove(this, "Php_18_3");
    }
}
