/*
 * Shows the bag screen's three tabs (equipment, equipment fragments, fashion), fills each tab from
 * the shared bag data, and handles the expand, sell and fragment-combine actions. Every tab change
 * goes through EquipBagInit, which sorts the goods, reuses a pooled list of row controllers per
 * grid, then refreshes the menu buttons and the capacity label. btnType is the shared state: the
 * menu, sell, expand and capacity code all index their arrays with it. Server replies come back
 * asynchronously through the "Php_13_2" (bag expansion) and "Php_13_7" (fragment combine) events
 * that init registers and Destroy removes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class M_EquipBag : ModelBase
{

    public V_EquipBag Viewer;
    public C_EquipBag Controler;

    /// <summary>
    /// Goods last shown on the equipment or fragment tab; EquipInfo and EquipInfoStrength search it
    /// by back id, and the fashion tab leaves it as it was.
    /// </summary>
    private List<Goods> list;

    /// <summary>
    /// 装备详情
    /// </summary>
    private C_EquipInfo equipInfo ;
    /// <summary>
    /// 装备强化
    /// </summary>
    private C_EquipStrength equipStrength;
    /// <summary>
    /// 装备洗练
    /// </summary>
    private C_EquipWash equipWash;

	/// <summary>
	/// 物品容器
	/// </summary>
	private List<C_EquipBagItem> itemList ;
	
	/// <summary>
	/// 碎片容器
	/// </summary>
	private List<C_EquipBagItem> spitemList ;

	/// <summary>
	/// Number of rows shown on the current tab (0 on the fashion tab); the slide-in coroutines and
	/// refreshBagCapacity read it after EquipBagInit sets it.
	/// </summary>
	private int equipnum;
	
	/// <summary>
	/// 容器类型 0：装备  1：装备碎片  2：时装
	/// </summary>
	private int btnType;
	
	/// <summary>
	/// 按钮文本
	/// </summary>
	private string[] btnLabel = new string[]{"装备","装备碎片","时装"};

	/// <summary>
	/// 按钮类型
	/// </summary>
	private int[] btnIndex = new int[]{1,5,14};
	
	/// <summary>
	/// 装备类型
	/// </summary>
	private int[] equipType = new int[]{1,5,14};

    /// <summary>
    /// Must run before Show or any tab change, because it creates the two row pools that
    /// EquipBagInit reads and grows.
    /// </summary>
    public void init()
    {
        // These handlers are matched by method name and removed again in Destroy.
        EventCenter.instance().asyn_add(this, "Php_13_7");
        EventCenter.instance().asyn_add(this, "Php_13_2");
        for (int i=0; i< 3; i++)
        {
            // The tab index travels as the EventData name string, and on_BtnMenuClick parses it
            // back.
            Viewer.BtnMenuM[i].onClick.Add(new EventDelegate(this, "on_BtnMenuClick", new EventData(this,i.ToString())));
        }
		
		Viewer.SellBtn.onClick.Add(new EventDelegate(this,"on_Sell_Click",new EventData(this,null)));
		Viewer.ExpandBtn.onClick.Add(new EventDelegate(this,"on_Expand_Click",new EventData(this,null)));
        // The pools must exist before the first EquipBagInit, which reads their Count to decide
        // which rows to reuse.
        itemList = new List<C_EquipBagItem>();
        spitemList = new List<C_EquipBagItem>();

        // btnType starts at 0, so equipType[0] = 1 opens the equipment tab with the slide-in
        // animation.
        EquipBagInit(equipType[btnType], true);
    }

    private void on_BtnMenuClick(EventData e)
    {
		// A click on the tab that is already active returns early, so the rows are not rebuilt or
		// animated again.
		if(int.Parse(e.Name) == btnType)
		{
			return  ;
		}
		
        for (int i = 0; i < 3; i++)
        {
            if (i.ToString() == e.Name)
            {
                btnType = i;
                EquipBagInit(equipType[btnType],true);
                break;
            }
        }
    }
	
	private void on_Sell_Click(EventData e)
	{
		// The tab index is turned into a goods type for the sell screen: tab 0 gives 1, tab 1
		// gives 5, tab 2 gives 14.
		BagParam.bagType = btnIndex[btnType];
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["SellGoods"]);
	}
	
	private void on_Expand_Click(EventData e)
	{
		Transform go =  Instantiate(Viewer.TipsPanel) as Transform;
		go.parent = SceneConfig.instance().NGUIRoot;
		go.localScale = new Vector3(1,1,1);
		go.localPosition = new Vector3(0,0,0);
		TipPanel panel = go.GetComponent<TipPanel>();
		panel.confirm = on_Confirm_Click;
		// Price grows with past purchases on this tab: if bagbuy for the tab is 2, the text asks
		// for (2+1)*25 = 75 diamonds.
		panel.init("提示","购买5个装备背包携带上限，需要花费"+((_root.UserInfo["bagbuy"][BagParam.EquipBagBtnType[btnType]].AsInt+1)*25) + "钻石");
	}

    public void Show()
    {
        // Re-entering the screen rebuilds the current tab with the slide-in, so counts changed
        // elsewhere show up.
        EquipBagInit(equipType[btnType],true);
    }

    public void Hide()
    {
    }
	
	private void on_Confirm_Click()
	{
		JSONNode node = new JSONClass();
		node["code"] = "13-2";
		node["data"] = new JSONClass();
		// Tabs 0, 1 and 2 send the bag index 1, 2 and 5 as a string; the reply is handled by
		// Php_13_2.
		if(btnType == 0)
		{
			node["data"]["index"] = 1.ToString();
		}else if(btnType == 1)
		{
			node["data"]["index"] = 2.ToString();
		}else if(btnType == 2)
		{
			node["data"]["index"] = 5.ToString();
		}
		_root.NetProxyInc.send_to_socket_php(node, true);
	}
    //装备碎片合成
    public void onEquipSpCombine(string _itemId)
    {
        // Called from a fragment row's combine button with that row's back id; the result arrives
        // through Php_13_7.
        JSONNode node = new JSONClass();
        node["code"] = "13-7";
        node["data"] = new JSONClass();
        node["data"]["user_item_id"] = _itemId;
        _root.NetProxyInc.send_to_socket_php(node, true);
    }

	public void Php_13_2(EventData _v)
	{
		// Only code 0 is acted on; any other reply code leaves the screen as it was, with no
		// message.
		int code = (_v.Data as JSONNode)["code"].AsInt ;
		if(0 == code)
		{
            JSONNode content = (_v.Data as JSONNode)["content"];
			_root.RefreshPurse(content["purse"]) ;
            // Both values are copied into UserInfo because refreshBagCapacity reads bagsize and
            // on_Expand_Click prices the next purchase from bagbuy.
            _root.UserInfo["bagsize"] = content["userinfo"]["bagsize"];
            _root.UserInfo["bagbuy"] = content["userinfo"]["bagbuy"];
            refreshBagCapacity(btnType);
            SceneConfig.instance().show_systemTips("扩充成功！");
		}
	}
    public void Php_13_7(EventData _v)
    {
        int code = (_v.Data as JSONNode)["code"].AsInt;
        if (0 == code)
        {
            JSONNode content = (_v.Data as JSONNode)["content"];
            //更新背包物品数据
            _root.BagDataInc.analyseArrayDatas(content["itemlist"] as JSONArray, false);
            //得到的装备数据
            JSONNode rewardNode = content["rewards"];
            // Builds the reward data from the reply's "rewards" node so the reward window can list
            // what the combine produced.
            RewardData rewardData = new RewardData();
            rewardData.init(_root, rewardNode);
            Transform go = Instantiate(Viewer.CombineReward) as Transform;
            go.parent = SceneConfig.instance().NGUIRoot;
            go.localPosition = Vector3.zero;
            go.localScale = Vector3.one;
            // The reward window is registered with the MVC manager before Build and setInfo run on
            // it.
            C_RewardWindow rccontroller = new C_RewardWindow();
            _root.MVCManagerInc.add_control("C_RewardWindow", rccontroller);
            rccontroller.Build(go.gameObject, this.transform);
            (rccontroller.Modeler as M_RewardWindow).setInfo(rewardData);

            // Rebuilds the fragments tab without the slide-in so counts reflect the updated item
            // list; this also sets btnType to 1.
            EquipBagInit(5);
        }

       

    }
	
    private void EquipBagInit(int _type)
    {
        EquipBagInit(_type, false);
    }

    /// <summary>
    /// Type 1 fills the equipment grid, type 5 the fragment grid, type 14 hides both, and any other
    /// type changes no grid or btnType. Each list branch reuses rows already in its pool, creates
    /// only missing ones, and hides extras; _scroll chooses between the slide-in animation and
    /// placing the grid directly.
    /// </summary>
    private void EquipBagInit(int _type,bool _scroll)
    {
        C_EquipBagItem controller;
        int i = 0;
        int j = 0;
        if (_type == 1)
        {
            list = equipListSort(_root.BagDataInc.getGoodsByType(_type));

            // btnType is set here too, so callers that pass a goods type directly (EquipWashClose,
            // Php_13_7) also select the matching tab.
            btnType = 0;

            Viewer.EquipGrid.gameObject.SetActive(true);
            Viewer.EquipSPGrid.gameObject.SetActive(false);

            equipnum = list.Count;
            // Example: a pool of 10 rows and 7 goods reuses rows 0–6 and hides 7–9; 12 goods reuse
            // all 10 and create 2 new rows.
            int syncount = itemList.Count;
            for (i = 0; i < equipnum; i++)
            {
                if (i < syncount)
                {
                    // Reused rows get SetInfo with false so their button handlers, added when the
                    // row was built, are not added a second time.
                    controller =  itemList[i];
                    (controller.Modeler as  M_EquipBagItem).SetInfo(list[i], false, 1);
                }
                else
                {
                    // New rows are parented to the grid and named by index; only they get SetInfo
                    // with true, which attaches button handlers.
                    Transform go = Instantiate(Viewer.EquipItem) as Transform;
                    go.parent = Viewer.EquipGrid.transform;
                    go.gameObject.name = i.ToString();
                    go.localPosition = new Vector3(0, 0, 0);
                    go.localScale = new Vector3(1, 1, 1);
                    controller = new C_EquipBagItem();
                    controller.Build(go.gameObject, this.transform);
                    (controller.Modeler as M_EquipBagItem).SetInfo(list[i], true, 1);
                    itemList.Add(controller);
                }
                controller.setViewActive(true);
            }

            // Surplus rows are deactivated rather than destroyed so a later refresh with more
            // goods can reuse them.
            for (j = equipnum; j < syncount; j++)
            {
                controller = itemList[j];
                controller.setViewActive(false);
            }
            // Asks the grid to lay out its active children again, since rows may have been shown,
            // hidden or added.
            Viewer.EquipGrid.repositionNow = true;

            if (_scroll)
            {
                // The grid starts 640 units left and the coroutine tweens each row's local x to
                // 640, so the rows end up at a net x of 0.
                Viewer.EquipGrid.transform.localPosition = new Vector3(-640, 125, 0);
                StartCoroutine(equipPalyAnimation());
            }
            else
            {
                Viewer.EquipGrid.transform.localPosition = new Vector3(0, 125, 0);
            }
        }
        else if (_type == 5)
        {
            list = equipListSort(_root.BagDataInc.getEquipPiece());

            btnType = 1;
            
            Viewer.EquipGrid.gameObject.SetActive(false);
            Viewer.EquipSPGrid.gameObject.SetActive(true);

            equipnum = list.Count;
            int syncount = spitemList.Count;
            for (i = 0; i < equipnum; i++)
            {
                if (i < syncount)
                {
                    controller = spitemList[i];
                    (controller.Modeler as M_EquipBagItem).SetInfo(list[i], false, 5);
                }
                else
                {
                    Transform go = Instantiate(Viewer.EquipSPItem) as Transform;
                    go.parent = Viewer.EquipSPGrid.transform;
                    go.gameObject.name = i.ToString();
                    go.localPosition = new Vector3(0, 0, 0);
                    go.localScale = new Vector3(1, 1, 1);
                    controller = new C_EquipBagItem();
                    controller.Build(go.gameObject, this.transform);
                    (controller.Modeler as M_EquipBagItem).SetInfo(list[i], true, 5);
                    spitemList.Add(controller);
                }
                controller.setViewActive(true);
            }

            for (j = equipnum; j < syncount; j++)
            {
                controller = spitemList[j];
                controller.setViewActive(false);
            }
            Viewer.EquipSPGrid.repositionNow = true;
            if (_scroll)
            {
                Viewer.EquipSPGrid.transform.localPosition = new Vector3(-640, 125, 0);
                StartCoroutine(spPalyAnimation());
            }
            else
            {
                Viewer.EquipSPGrid.transform.localPosition = new Vector3(0, 125, 0);
            }
        }else if(_type == 14){//时装
			btnType = 2;
			// The fashion tab has no list: with equipnum 0 the capacity label shows 0 over the
			// fashion bag size.
			equipnum = 0;
			
            Viewer.EquipGrid.gameObject.SetActive(false);
            Viewer.EquipSPGrid.gameObject.SetActive(false);
		}

        // These run for every type, so menu sprites, the sell button and the capacity label follow
        // the btnType set above.
        initBtnMenus(btnType);
        refreshBagCapacity(btnType);
        Viewer.Scroll.ResetPosition();
    }

    IEnumerator equipPalyAnimation()
    {
        // Waiting three end-of-frames lets the grid's pending reposition run first, so each row's
        // y read below is its laid-out position.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        for (int k = 0; k < equipnum; k++)
        {
            // Only the first 8 rows tween, each 0.08 s after the previous one: row 0 starts at
            // once and row 7 after 0.56 s, each lasting 0.3 s.
            if (k < 8)
            {
                TweenPosition ps = TweenPosition.Begin(itemList[k].Viewer.gameObject, 0.3f, new Vector3(640, itemList[k].Viewer.transform.localPosition.y, 0));
                ps.delay = 0.08f * k;
                ps.animationCurve = new AnimationCurve(new Keyframe(0, 0, 2, 2), new Keyframe(1, 1, 0, 0));
            }
            else
            {
                // Rows from index 8 on are placed at x 640 at once, without a tween.
                itemList[k].Viewer.transform.localPosition = new Vector3(640, itemList[k].Viewer.transform.localPosition.y, 0);
            }
        }
    }
    /// <summary>
    /// Same slide-in as equipPalyAnimation, applied to the fragment pool.
    /// </summary>
    IEnumerator spPalyAnimation()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        for (int k = 0; k < equipnum; k++)
        {
            if (k < 8)
            {
                TweenPosition ps = TweenPosition.Begin(spitemList[k].Viewer.gameObject, 0.3f, new Vector3(640, spitemList[k].Viewer.transform.localPosition.y, 0));
                ps.delay = 0.08f * k;
                ps.animationCurve = new AnimationCurve(new Keyframe(0, 0, 2, 2), new Keyframe(1, 1, 0, 0));
            }
            else
            {
                spitemList[k].Viewer.transform.localPosition = new Vector3(640, spitemList[k].Viewer.transform.localPosition.y, 0);
            }
        }
    }

    /// <summary>
    /// On the equipment tab the numerator is the count from getUnusedGoodsByType(1) rather than the
    /// shown list length; other tabs use equipnum.
    /// </summary>
    private void refreshBagCapacity(int _btntype)
    {
        int num = equipnum;
        if (_btntype == 0)
        {
            num = _root.BagDataInc.getUnusedGoodsByType(1).Count;
        }
        // Example: 12 counted goods and a bagsize of 50 for this tab show "12/50"; the bagsize
        // entry is picked through BagParam.EquipBagBtnType.
        Viewer.Capacity.text = num + "/" + _root.UserInfo["bagsize"][BagParam.EquipBagBtnType[_btntype]].AsInt;
    }
	
    /// <summary>
    /// Looks the id up in the shown list, builds the detail panel on first use and fills it; then
    /// closes any strength panel and hides the bag.
    /// </summary>
    private void EquipInfo(string _id)
    {
        Goods params_info;
        int len = list.Count;
        for (int i = 0; i < len; i++)
        {
            params_info = list[i];
            if (_id == params_info.getBackId())
            {
                if (equipInfo == null)
                {
                    equipInfo = new C_EquipInfo();
                    equipInfo.Build();
                }
                (equipInfo.Modeler as M_EquipInfo).SetInfo(params_info, 1);
            }
        }
        // Runs even when no goods matched the id, so the bag is hidden in that case too.
        DestroyEquipStrengthPanel();
        Viewer.gameObject.SetActive(false);
    }

    public void EquipInfoWash(string _id)
    {
        // The id is parsed as an int for the bag lookup, so a non-numeric id throws here.
        Goods goods = _root.BagDataInc.getGoodsById(int.Parse(_id));
        // Goods under 4 stars are refused with a tip and the bag stays visible.
        if (null != goods &&  goods.getStars() < 4)
        {
            showTipsPanel(1, "提示", "该装备不能洗练");
            return;
        }
        C_EquipWash c_equipwash = new C_EquipWash();
        _root.MVCManagerInc.add_control("C_EquipWash", c_equipwash);
        (c_equipwash.Modeler as M_EquipWash).setInfo(goods, 1);
        // The character info screen is hidden while washing; EquipWashClose registers it again.
        _root.MVCManagerInc.hide_control("C_PeopleInfo");
        Viewer.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same tip popup as on_Expand_Click, but with no confirm callback and with the given type set.
    /// </summary>
    private void showTipsPanel(int type, string title, string content)
    {
        Transform go = Instantiate(Viewer.TipsPanel) as Transform;
        go.parent = SceneConfig.instance().NGUIRoot;
        go.localScale = new Vector3(1, 1, 1);
        go.localPosition = new Vector3(0, 0, 0);
        TipPanel panel = go.GetComponent<TipPanel>();
        panel.init(title, content);
        panel.setType(type);
    }


    /// <summary>
    /// Builds the strength panel on first use when the id is in the shown list, closes any detail
    /// panel and hides the bag.
    /// </summary>
    private void EquipInfoStrength(string _id)
    {
        Goods params_info;
        int len =list.Count;
        for (int i =0; i <len; i ++)
        {
            params_info = list[i];
            if(_id == params_info.getBackId())
            {
                if (equipStrength == null)
                {
                    equipStrength = new C_EquipStrength();
                    equipStrength.Build();
                }
            }
        }
        DestroyEquipInfoPanel();
        Viewer.gameObject.SetActive(false);
    }
    //对下方menu 的数据进行初始化
    private void initBtnMenus(int _type)
    {
        
        //按钮状态
        btnType = _type;
        // The active tab gets sprite "bt_006" and the other two "bt_007", on both the sprite and
        // the button's normal state.
        for (int i = 0; i < 3; i++)
        {
            if (btnType == i)
            {
                Viewer.BtnMenuS[i].spriteName = "bt_006";
                Viewer.BtnMenuB[i].normalSprite = "bt_006";
            }
            else
            {
                Viewer.BtnMenuS[i].spriteName = "bt_007";
                Viewer.BtnMenuB[i].normalSprite = "bt_007";
            }
        }
		// Selling is offered on the equipment and fragment tabs only, not on the fashion tab.
		if(btnType == 2)
		{
			Viewer.SellBtn.gameObject.SetActive(false);
		}else
		{
			Viewer.SellBtn.gameObject.SetActive(true);
		}
    }


	
	/// <summary>
	/// Destroys the wash panel, registers the character info screen again, shows the bag and
	/// returns to the equipment tab without the slide-in.
	/// </summary>
	private void EquipWashClose()
	{
		DestroyEquipWashPanel();
		_root.MVCManagerInc.add_control("C_PeopleInfo", null);
		Viewer.gameObject.SetActive(true);
		EquipBagInit(1);
	}
	
    /// <summary>
    /// Returns to the equipment tab, rebuilt without the slide-in, after the strength panel closes.
    /// </summary>
    private void EquipInfoStrengthClose()
    {
        DestroyEquipStrengthPanel();
        Viewer.gameObject.SetActive(true);
        EquipBagInit(1);
    }

    private void EquipInfoClose()
    {
        DestroyEquipInfoPanel();
        Viewer.gameObject.SetActive(true);
    }

	
    /// <summary>
    /// The field is cleared after Destroy so the next EquipInfo call builds a new panel.
    /// </summary>
    private void DestroyEquipInfoPanel()
    {
        if(equipInfo != null)
        {
            equipInfo.Destroy();
            equipInfo = null;
        }
    }
	
	private void DestroyEquipWashPanel()
	{
		if(equipWash != null)
		{
			equipWash.Destroy();
			equipWash = null ;
		}
	}
	private void DestroyEquipStrengthPanel()
    {
        if (equipStrength != null)
        {
            equipStrength.Destroy();
            equipStrength = null;
        }
    }

    /// <summary>
    /// 对装备进行排序：已穿戴的在前，各自按星级、强化等级降序
    /// </summary>
    public List<Goods> equipListSort(List<Goods> goodslist)
    {
        // Worn goods (hero id above 0) are gathered first, then unworn ones (hero id 0); inum
        // marks where the unworn part starts.
        List<Goods> hasHeroList = new List<Goods>();
        foreach(Goods good in goodslist)
        {
            if(good.getHeroId()>0)
            {
                hasHeroList.Add(good);
            }
        }

        int inum = hasHeroList.Count;
        // Goods with a negative hero id fall in neither part and are left out of the result.
        foreach (Goods good in goodslist)
        {
            if (good.getHeroId() == 0)
            {
                hasHeroList.Add(good);
            }
        }
        int len = hasHeroList.Count;
        Goods temp;
        // Exchange sort of the unworn part, by stars then strength level, both descending.
        // Example: (3★ lv2, 5★ lv1, 3★ lv5) becomes (5★ lv1, 3★ lv5, 3★ lv2). Equal pairs keep no
        // guaranteed order.
        for (int i = inum; i < len; i++)
        {
            for (int j = i + 1; j < len; j++)
            {
                bool isChange = false;
                if (hasHeroList[i].getStars() < hasHeroList[j].getStars())
                {
                    isChange = true;
                }
                else if (hasHeroList[i].getStars() == hasHeroList[j].getStars()
                    && hasHeroList[i].getStrengthlevel() < hasHeroList[j].getStrengthlevel())
                {
                    isChange = true;
                }
                if (isChange)
                {
                    temp = hasHeroList[j];
                    hasHeroList[j] = hasHeroList[i];
                    hasHeroList[i] = temp;
                }
            }
        }

        #region 对装备再次排序
        // The same ordering applied to the worn part, indices 0 to inum-1, so worn goods stay
        // ahead of all unworn ones.
        for (int i = 0; i < inum; i++)
        {
            for (int j = i + 1; j < inum; j++)
            {
                bool isChange = false;
                if (hasHeroList[i].getStars() < hasHeroList[j].getStars())
                {
                    isChange = true;
                }
                else if (hasHeroList[i].getStars() == hasHeroList[j].getStars()
                    && hasHeroList[i].getStrengthlevel() < hasHeroList[j].getStrengthlevel())
                {
                    isChange = true;
                }
                if (isChange)
                {
                    temp = hasHeroList[j];
                    hasHeroList[j] = hasHeroList[i];
                    hasHeroList[i] = temp;
                }
            }
        } 
        #endregion
        return hasHeroList;
    }

    /// <summary>
    /// Removes both reply handlers registered in init, then destroys any open sub-panels.
    /// </summary>
    public void Destroy() 
    {
        EventCenter.instance().remove(this, "Php_13_7");
        EventCenter.instance().remove(this, "Php_13_2");
        this.cleanControls();
    }

    /// <summary>
    /// Destroys each sub-panel that still exists; the fields themselves are not reset to null here.
    /// </summary>
    private void cleanControls()
    {
        if (this.equipInfo != null)
        {
            this.equipInfo.Destroy();
        }
        if (this.equipStrength != null)
        {
            equipStrength.Destroy();
        }
        if (this.equipWash != null)
        {
            equipWash.Destroy();
        }
    }
}
