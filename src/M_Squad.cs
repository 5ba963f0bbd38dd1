/*
 * Runs the player's squad screen. init wires the buttons, listens for the five squad replies
 * (18-5, 18-6, 18-7, 18-9, 18-10) and draws once through Show. Actions build a request with
 * newRequest and send it, and every reply goes through refreshSquad, which updates the bag, the
 * hero service and UserInfo's site before calling Show to redraw. selectHeroIndex holds a lineup
 * position, not a list index. pendingPos and equipSlot remember what a child popup was opened for,
 * so heroAdd, jibanAdd or HeroInfoClick must run before HeroUp, and initChangeEquip before
 * onEquipClick.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// The player's own squad: lineup slots 0-5 (icons with mark tag 0), the partner (bond) slots from
/// position 6 on, and the selected hero's equipment, treasures and fight souls. M_ViewOtherSquad is
/// the read-only copy of this screen.
/// </summary>
public class M_Squad : ModelBase
{
	public V_Squad Viewer;
	public C_Squad Controler;

	/// <summary>
	/// Icon controls made by initIcon; they are kept across redraws and only added to as the level
	/// opens more slots.
	/// </summary>
	private List<C_SquadIconItem> iconList;
	/// <summary>
	/// Instances of the bond table's rows, destroyed and rebuilt on each initFetter.
	/// </summary>
	private List<GameObject> jibanTexts;
	/// <summary>
	/// Lineup position of the shown hero; setSelectHero sets it from hero.getPosition().
	/// </summary>
	private int selectHeroIndex;
	// Lineup or bond position the hero picked in C_ChangeHero goes to.
	private int pendingPos;
	// Slot of C_ChangeEquip: 1-4 equipment category, 5-6 treasure category + 4.
	private int equipSlot;
	/// <summary>
	/// Stored by setOldSoulId and handed back, with soulIndex, by saveSoulIdAndHeroId.
	/// </summary>
	private int soulHeroId;
	private int soulIndex;
	/// <summary>
	/// While true, setSelectHero refills the soul slots for each newly selected hero.
	/// </summary>
	private bool soulView;

	public void init()
	{
		iconList = new List<C_SquadIconItem>();
		jibanTexts = new List<GameObject>();
		EventCenter.instance().asyn_add(this, "Php_18_9");
		EventCenter.instance().asyn_add(this, "Php_18_5");
		EventCenter.instance().asyn_add(this, "Php_18_6");
		EventCenter.instance().asyn_add(this, "Php_18_7");
		EventCenter.instance().asyn_add(this, "Php_18_10");
		Viewer.DoubtfulBtn.onClick.Add(new EventDelegate(this, "on_lineup_click", new EventData(this, null)));
		Viewer.HeroInfoBtn.onClick.Add(new EventDelegate(this, "HeroInfoClick", new EventData(this, null)));
		Viewer.FetterBtn.onClick.Add(new EventDelegate(this, "HeroInfoClick", new EventData(this, null)));
		Viewer.ZenSoulBtn.onClick.Add(new EventDelegate(this, "on_zenSoul_click", new EventData(this, null)));
		Viewer.OneKeyEquipBtn.onClick.Add(new EventDelegate(this, "on_oneKeyEquip_click", new EventData(this, null)));
		Viewer.CenterChild.onCenter = new UICenterOnChild.OnCenterCallback(onFinished);
		// Slots 0-3 hold equipment categories 1-4, slots 5 and 4 treasure categories 1 and 2.
		for (int i = 0; i < 6; i++)
		{
			Viewer.Equips[i].root = _root;
			// The stored value is the change category, which slot() maps back: i = 4 gets 10 - 4 =
			// 6, and slot(6) = 10 - 6 = 4.
			Viewer.Equips[i].category = i < 4 ? i + 1 : 10 - i;
		}
		for (int i = 0; i < 8; i++)
		{
			Viewer.Souls[i].root = _root;
			Viewer.Souls[i].Index = i;
		}
		for (int i = 0; i < Viewer.JibanIconsL.Length + Viewer.JibanIconsR.Length; i++)
		{
			// Bond icon i gets position 6 + i, the number initFetter matches against
			// hero.getPosition().
			getJibanIcon(i).Build(_root, 6 + i);
		}
		Viewer.FetterPanel.gameObject.SetActive(false);
		// The screen opens in the equipment view; Show then does the first full draw.
		changeToEquipView();
		Show();
	}

	/// <summary>
	/// Redraws from the hero service; the top bar stays hidden, the squad shows its own purse.
	/// </summary>
	public void Show()
	{
		_root.MVCManagerInc.hide_control("C_PeopleInfo");
		initIcon(_root.UserInfo["level"].AsInt);
		initRoleIcon();
		Hero hero = getHeroByIndex(selectHeroIndex);
		// When no lineup hero sits at the remembered position, the hero at position 0 is shown.
		setSelectHero(null != hero ? hero : getHeroByIndex(0));
		setSelectedBorder(selectHeroIndex);
		// The bond table is rebuilt only while its panel is open; OnFetter builds it when the
		// panel opens.
		if (Viewer.FetterPanel.gameObject.activeSelf)
		{
			initFetter();
		}
		Viewer.Power.text = (string)_root.UserInfo["strength"];
		Viewer.Coin.text = (string)_root.UserInfo["copper"];
		Viewer.Gold.text = (string)_root.UserInfo["gold"];
	}

	private void on_lineup_click()
	{
		_root.MVCManagerInc.add_control("C_LineUp", new C_LineUp());
	}

	private void HeroInfoClick()
	{
		// Replace in the hero popup opens C_ChangeHero for the selected slot.
		pendingPos = selectHeroIndex;
		C_HeroInfo currentObj = new C_HeroInfo();
		_root.MVCManagerInc.add_control("C_HeroInfo", currentObj);
		currentObj.Modeler.SetInfo(getHeroByIndex(selectHeroIndex), 1);
	}

	private void on_zenSoul_click()
	{
		// Going back to equipment needs no check; opening the souls needs the WarSoul system to be
		// open.
		if (soulView)
		{
			changeToEquipView();
		}
		else if (SceneConfig.instance().checkSystemOpen(SystemType.WarSoul))
		{
			changeToSoulsView();
		}
	}

	private void on_oneKeyEquip_click()
	{
		// One-key equip sends only the selected hero's back id; the 18-7 reply redraws through
		// refreshSquad.
		_root.NetProxyInc.send_to_socket_php(newRequest("18-7", getHeroByIndex(selectHeroIndex).getBackId()), true);
	}

	private void onFinished(GameObject obj)
	{
		// Centred icon objects are named by position plus one, so the name "3" gives position 2.
		int heroIndex = int.Parse(obj.name) - 1;
		if (heroIndex != selectHeroIndex)
		{
			// No scroll, as the centring has already moved the panel there.
			heroChanged(heroIndex, false);
		}
	}

	public void heroChanged(int _heroindex)
	{
		heroChanged(_heroindex, true);
	}

	private void heroChanged(int _heroPostion, bool scroll)
	{
		Hero hero = getHeroByIndex(_heroPostion);
		// Empty positions are ignored and the selection stays as it was.
		if (null == hero)
		{
			return;
		}
		Viewer.FetterPanel.gameObject.SetActive(false);
		Viewer.MainPanel.gameObject.SetActive(true);
		if (scroll)
		{
			// Springs the scroll view so the icon's parent x lands at the centre, keeping the
			// current y, with strength 100.
			SpringPanel.Begin(Viewer.RoleIconScroll.gameObject, new Vector3((Viewer.RoleIcons[_heroPostion].transform.parent.localPosition.x * -1), Viewer.RoleIconScroll.transform.localPosition.y, 0), 100);
		}
		setSelectHero(hero);
		setSelectedBorder(_heroPostion);
	}

	public void heroAdd(int _heroindex)
	{
		pendingPos = _heroindex;
		_root.MVCManagerInc.add_control("C_ChangeHero", new C_ChangeHero());
		// The squad stays hidden while C_ChangeHero is open; the pick comes back through HeroUp
		// using pendingPos.
		_root.MVCManagerInc.hide_control("C_Squad");
	}

	public void jibanAdd(int _position)
	{
		heroAdd(_position);
	}

	/// <summary>
	/// A lineup slot (0-5) is filled by sending the new site (hero table ids by slot) with 18-9, as
	/// M_LineUp does; a bond position (6 on, or -1 to take the hero off) goes with 18-5.
	/// </summary>
	public void HeroUp(string backId)
	{
		// For a lineup slot the code and data are replaced below, so user_hero_id only goes with
		// 18-5.
		JSONNode node = newRequest("18-5", backId);
		if (-1 < pendingPos && pendingPos < 6)
		{
			JSONArray site = new JSONArray();
			for (int i = 0; i < 6; i++)
			{
				// With pendingPos 2 the site becomes [site0, site1, new hero's table id, site3,
				// site4, site5], the new id being looked up from the back id.
				site[i] = i == pendingPos ? _root.heroService.loadDataByBackId(backId).getId() : (string)_root.UserInfo["site"][i];
			}
			node["code"] = "18-9";
			node["data"] = new JSONClass();
			node["data"]["site"] = site;
		}
		else
		{
			// Bond positions run from 6 on; jibanPutdown sends -1.
			node["data"]["position"] = pendingPos.ToString();
		}
		_root.NetProxyInc.send_to_socket_php(node, true);
	}

	public void jibanPutdown(string backId)
	{
		pendingPos = -1;
		HeroUp(backId);
	}

	public void OnFetter()
	{
		Viewer.MainPanel.gameObject.SetActive(false);
		Viewer.FetterPanel.gameObject.SetActive(true);
		initFetter();
	}

	/// <summary>
	/// Partner slot k holds position 6+k and opens at level 10*(k+1); the table lists each lineup
	/// hero with its bonds.
	/// </summary>
	private void initFetter()
	{
		int lv = _root.UserInfo["level"].AsInt;
		List<Hero> jiban = _root.heroService.getJibanList();
		for (int i = 0; i < Viewer.JibanIconsL.Length + Viewer.JibanIconsR.Length; i++)
		{
			Hero hero = null;
			foreach (Hero h in jiban)
			{
				// With no break, the last hero found at a position is the one shown.
				if (h.getPosition() == 6 + i)
				{
					hero = h;
				}
			}
			// Locked while the level is below 10*(i+1): at level 25 slots 0 and 1 (10, 20) are
			// open and slot 2 (30) is locked.
			getJibanIcon(i).initIcon(lv < 10 * (i + 1), hero);
		}
		foreach (GameObject go in jibanTexts)
		{
			Destroy(go);
		}
		jibanTexts.Clear();
		foreach (Hero hero in _root.heroService.getAllLineUpHeros())
		{
			Dictionary<string, JSONNode> texts = _root.heroService.getHeroJibanText(hero);
			SquadJibanTextItem title = newJibanText(Viewer.JibanNameItem);
			int adds = 0;
			foreach (KeyValuePair<string, JSONNode> item in texts)
			{
				newJibanText(Viewer.JibanTextItem).init(item.Key, item.Value);
				// Counts the active bonds, which the hero's title row shows.
				adds += item.Value["active"].AsBool ? 1 : 0;
			}
			title.initJibanTitle(hero, adds);
		}
		// Asks the UITable to lay out the new rows on its next update.
		Viewer.JibanTextTable.repositionNow = true;
	}

	private SquadJibanTextItem newJibanText(Transform template)
	{
		Transform go = Instantiate(template) as Transform;
		go.parent = Viewer.JibanTextTable.transform;
		go.localPosition = Vector3.zero;
		go.localScale = Vector3.one;
		jibanTexts.Add(go.gameObject);
		return go.GetComponent<SquadJibanTextItem>();
	}

	private JibanIconItem getJibanIcon(int i)
	{
		int num = Viewer.JibanIconsL.Length;
		// Left icons are numbered first: with 3 of them, i = 4 gives JibanIconsR[1].
		return i < num ? Viewer.JibanIconsL[i] : Viewer.JibanIconsR[i - num];
	}

	public void initChangeEquip(int category)
	{
		// Remembered so onEquipClick knows which slot's item is being replaced.
		equipSlot = category;
		C_ChangeEquip c = new C_ChangeEquip();
		_root.MVCManagerInc.add_control("C_ChangeEquip", c);
		c.Modeler.equipInit(category);
		_root.MVCManagerInc.hide_control("C_Squad");
	}

	/// <summary>
	/// 18-6 puts the new item on the selected hero in place of the old one; an empty new id unloads.
	/// </summary>
	public void onEquipClick(Goods good)
	{
		// The item shown in the slot gives the old id; equipSlot 6 reads Equips[4].
		sendEquip(good.getBackId(), Viewer.Equips[slot(equipSlot)].getId());
	}

	public void onEquipPutDown(string backId)
	{
		// An empty new id with the worn item's back id takes that item off.
		sendEquip(string.Empty, backId);
	}

	private void sendEquip(string newId, string oldId)
	{
		JSONNode node = newRequest("18-6", getHeroByIndex(selectHeroIndex).getBackId());
		node["data"]["new_user_item_id"] = newId;
		node["data"]["old_user_item_id"] = oldId;
		_root.NetProxyInc.send_to_socket_php(node, true);
	}

	public void EquipInfo(Goods good)
	{
		if (null == good)
		{
			return;
		}
		// Type 11 opens the treasure popup in mode 4; other items open a suit popup when they have
		// a suit id, else the plain one, in mode 2.
		C_EquipInfo pop = good.getType() == 11 ? new C_TreasureInfo() : (0 < good.getSuit_id() ? new C_SuitEquipInfo() : new C_EquipInfo());
		// Every variant goes under the key "C_EquipInfo", so get_model below finds whichever was
		// added.
		_root.MVCManagerInc.add_control("C_EquipInfo", pop);
		(_root.MVCManagerInc.get_model("C_EquipInfo") as M_EquipInfo).SetInfo(good, good.getType() == 11 ? 4 : 2);
	}

	private JSONNode newRequest(string code, string heroBackId)
	{
		JSONNode node = new JSONClass();
		node["code"] = code;
		node["data"] = new JSONClass();
		node["data"]["user_hero_id"] = heroBackId;
		return node;
	}

	private void Php_18_9(EventData _v)
	{
		refreshSquad(_v);
	}

	private void Php_18_5(EventData _v)
	{
		refreshSquad(_v);
	}

	private void Php_18_6(EventData _v)
	{
		refreshSquad(_v);
	}

	private void Php_18_7(EventData _v)
	{
		refreshSquad(_v);
	}

	private void Php_18_10(EventData _v)
	{
		refreshSquad(_v);
	}

	/// <summary>
	/// The squad replies carry itemlist and herolist (and site when the lineup changed).
	/// </summary>
	private void refreshSquad(EventData _v)
	{
		JSONNode content = (_v.Data as JSONNode)["content"];
		// Each part of the reply is applied only when present, and the redraw follows in every
		// case.
		if (null != content["itemlist"])
		{
			_root.BagDataInc.analyseArrayDatas(content["itemlist"] as JSONArray);
		}
		if (null != content["herolist"])
		{
			_root.heroService.updateHeroList(content);
		}
		if (null != content["userinfo"]["site"])
		{
			_root.UserInfo["site"] = content["userinfo"]["site"];
		}
		Show();
	}

	public void changeToSoulsView()
	{
		soulView = true;
		Viewer.EquipT.gameObject.SetActive(false);
		Viewer.FightSoulT.gameObject.SetActive(true);
		Viewer.SoulOrEquip.text = "装备";
		Hero hero = getHeroByIndex(selectHeroIndex);
		for (int i = 0; i < 8; i++)
		{
			// Each slot gets the worn badge, or null, and the hero's back id.
			Viewer.Souls[i].initData(getSoul(hero, i), hero.getBackId());
		}
	}

	private void changeToEquipView()
	{
		soulView = false;
		Viewer.EquipT.gameObject.SetActive(true);
		Viewer.FightSoulT.gameObject.SetActive(false);
		Viewer.SoulOrEquip.text = "战魂";
	}

	/// <summary>
	/// The bag badge worn by this hero in soul slot i (fightsouldata[i] is [item id, bag id]), or null.
	/// </summary>
	private Goods getSoul(Hero hero, int i)
	{
		// Index 1 of the entry is the bag id; an id missing from the bag gives null.
		return _root.BagDataInc.getGoodsById(hero.getFightsouldata()[i][1].AsInt);
	}

	public int passHeroIndex()
	{
		return selectHeroIndex;
	}

	public JSONArray passSoulsInfo()
	{
		return getHeroByIndex(selectHeroIndex).getFightsouldata() as JSONArray;
	}

	public void setOldSoulId(int heroId, int index)
	{
		soulHeroId = heroId;
		soulIndex = index;
	}

	public int[] saveSoulIdAndHeroId()
	{
		Goods old = getSoul(getHeroByIndex(selectHeroIndex), soulIndex);
		// Returns [stored hero id, id of the badge now in the stored slot of the selected hero or
		// 0 when empty, stored slot index].
		return new int[]{soulHeroId, null == old ? 0 : old.getId(), soulIndex};
	}

	private void initRoleIcon()
	{
		SceneConfig scene = SceneConfig.instance();
		foreach (Hero hero in _root.heroService.getAllLineUpHeros())
		{
			Viewer.RoleIcons[hero.getPosition()].transform.parent.gameObject.SetActive(true);
			// Role icons are indexed by lineup position, each drawn from the hero's DialogHead
			// texture.
			Viewer.RoleIcons[hero.getPosition()].mainTexture = scene.LoadTexture("DialogHead/" + hero.getQuanjiangpic2());
			Viewer.RoleIcons[hero.getPosition()].MakePixelPerfect();
		}
		Viewer.Grid.repositionNow = true;
	}

	private void setSelectHero(Hero hero)
	{
		Viewer.BasePropertys[0].text = HeroUtil.caculate_hp(hero).ToString();
		Viewer.BasePropertys[1].text = HeroUtil.caculate_def(hero).ToString();
		Viewer.BasePropertys[2].text = HeroUtil.caculateMagicDef(hero).ToString();
		Viewer.BasePropertys[3].text = HeroUtil.caculate_atk(hero).ToString();
		Viewer.QualityValue.text = hero.getQuality().ToString();
		Viewer.HeroLevel.text = "+" + hero.getForwardlevel();
		// The strengthen level is shown against the player's level, for example "8/30".
		Viewer.HeroStrengthenLv.text = hero.getStrengthlevel() + "/" + _root.UserInfo["level"].AsInt;
		Viewer.HeroIntro.text = _root.heroService.getProfitsInfo(hero.getProfitIds(), _root.heroService.getAllHerosPositionGreaterThanZero(), hero);
		Viewer.HeroName.text = _root.getTextColorByStars(hero.getColor()) + hero.getName();
		for (int i = 0; i < 5; i++)
		{
			Viewer.stars[i].SetActive(i < hero.getStars());
		}
		// As in M_ViewOtherSquad, from the hero's equipdata/treasuredata ([item id, bag id, level]).
		foreach (EquipInfo _equip in Viewer.Equips)
		{
			// All six slots are cleared first so an empty slot does not keep the previous hero's
			// item.
			_equip.initData(null);
		}
		showEquips(hero.getEquipdata(), false);
		showEquips(hero.getTreasuredata(), true);
		// Set here, so every later request and redraw goes to this hero.
		selectHeroIndex = hero.getPosition();
		if (soulView)
		{
			changeToSoulsView();
		}
	}

	private void showEquips(JSONNode data, bool treasure)
	{
		for (int i = 0; i < data.Count; i++)
		{
			Goods good = _root.BagDataInc.getGoodsById(data[i][1].AsInt);
			if (null != good)
			{
				// Treasures add 4 to their category before mapping, so treasure category 2 becomes
				// 6 and goes into slot 4.
				Viewer.Equips[slot(treasure ? good.getCategory() + 4 : good.getCategory())].initData(good);
			}
		}
	}

	/// <summary>
	/// Equip slot of a change category: 1-4 equipment in slots 0-3, treasure 1 (5) in slot 5, treasure 2 (6) in slot 4.
	/// </summary>
	private int slot(int category)
	{
		// Categories 1-4 give 0-3; 5 gives 5 and 6 gives 4.
		return category < 5 ? category - 1 : 10 - category;
	}

	private void setSelectedBorder(int _heroPostion)
	{
		foreach (C_SquadIconItem _icon in iconList)
		{
			_icon.SetSelectedBorder(_heroPostion);
		}
	}

	/// <summary>
	/// As in M_ViewOtherSquad: 3 slots plus one each at levels 2, 5, 12 and 16; the last is the
	/// partner slot, the one before it locked below level 22; the others are empty (2) or hold a hero (5).
	/// </summary>
	private void initIcon(int Lv)
	{
		// At level 12 this gives 3 + 1 + 1 + 1 + 0 = 6 icons: index 5 is the partner slot, index 4
		// is locked (12 < 22), indexes 0-3 show heroes.
		int iconIndex = 3 + (Lv >= 2 ? 1 : 0) + (Lv >= 5 ? 1 : 0) + (Lv >= 12 ? 1 : 0) + (Lv >= 16 ? 1 : 0);
		for (int i = 0; i < iconIndex; i++)
		{
			// Missing icons are made here; existing ones are reused and never removed.
			if (iconList.Count <= i)
			{
				Transform TempObject = Instantiate(Viewer.IconCopyObj) as Transform;
				TempObject.parent = Viewer.IconGroup;
				// Icons sit 105 apart from x = -192, so index 2 is at x = 18.
				TempObject.localPosition = new Vector3(-192 + i * 105, 365, 0);
				TempObject.localScale = new Vector3(1, 1, 1);
				C_SquadIconItem _icon = new C_SquadIconItem();
				_icon.Build(TempObject.gameObject, this.transform, i);
				iconList.Add(_icon);
			}
			Hero hero = getHeroByIndex(i);
			if (i == iconIndex - 1)
			{
				iconList[i].SetInfo(null, 3);
			}
			else if (i == iconIndex - 2 && Lv < 22)
			{
				iconList[i].SetInfo(null, 4);
			}
			else
			{
				iconList[i].SetInfo(hero, null == hero ? 2 : 5);
			}
		}
	}

	private Hero getHeroByIndex(int position)
	{
		// Null when no lineup hero has the position.
		foreach (Hero hero in _root.heroService.getAllLineUpHeros())
		{
			if (position == hero.getPosition())
			{
				return hero;
			}
		}
		return null;
	}

	public void Destroy()
	{
		// Removes the same five reply listeners that init added.
		EventCenter.instance().remove(this, "Php_18_9");
		EventCenter.instance().remove(this, "Php_18_5");
		EventCenter.instance().remove(this, "Php_18_6");
		EventCenter.instance().remove(this, "Php_18_7");
		EventCenter.instance().remove(this, "Php_18_10");
		SceneConfig.instance().ReleaseTexture();
	}
}
