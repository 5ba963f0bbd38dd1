/*
 * Upgrades one badge by feeding it other badges. The badge and its grid are rebuilt by setSoulInfo
 * and again after each upgrade reply. Grid cells report clicks through the add and remove methods,
 * which fill two parallel lists: the cells and their goods. Each change to the goods list re-runs
 * the level preview in showExp. The upgrade request refuses an empty choice by counting the cells,
 * but it sends the ids taken from the goods.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Upgrades one badge by consuming others: the grid holds the unequipped badges as C_Soul cells
/// (InfoType 2), whose clicks report back here; request 13-10 sends the choice.
/// </summary>
public class M_UpgradeFightSoul : ModelBase
{
	public V_UpgradeFightSoul Viewer;
	public C_UpgradeFightSoul Controler;

	private Goods soulInfo;
	//0 徽章包中的徽章，3 编队中英雄的徽章
	private int mode;
	private int heroIndex;
	private int nextLevel;
	/// <summary>
	/// Owns every cell in the grid. Each rebuild destroys these cells before creating new ones.
	/// </summary>
	private List<C_Soul> soulList;
	/// <summary>
	/// The cells' add and remove calls are the only writers of these two lists. soulListInit
	/// empties both.
	/// </summary>
	private List<C_Soul> selectedSouls;
	private List<Goods> selectedGoods;

	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
		Viewer.UpgradeBtn.onClick.Add(new EventDelegate(this, "on_UpgradeBtn_click", new EventData(this, null)));
		Viewer.AutoSelectBtn.onClick.Add(new EventDelegate(this, "on_AutoSelectBtn_click", new EventData(this, null)));
		EventCenter.instance().asyn_add(this, "Php_13_10");
		soulList = new List<C_Soul>();
		selectedSouls = new List<C_Soul>();
		selectedGoods = new List<Goods>();
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_13_10");
	}

	public void setSoulInfo(Goods goods, int _mode, int _heroIndex)
	{
		soulInfo = goods;
		mode = _mode;
		heroIndex = _heroIndex;
		soulListInit();
	}

	//可吞噬的徽章：未装备且不是当前徽章
	private void soulListInit()
	{
		// Cells and selections are cleared before rebuilding, so badges eaten in the last upgrade
		// cannot stay selected.
		for (int i = 0; i < soulList.Count; i++) {
			soulList[i].Destroy();
		}
		soulList.Clear();
		selectedSouls.Clear();
		selectedGoods.Clear();
		List<Goods> warSoulList = _root.BagDataInc.getWarSoul();
		for (int i = 0; i < warSoulList.Count; i++) {
			Goods goods = warSoulList[i];
			// Skips the badge being upgraded and any badge with a non-empty getDes.
			if (goods.getId() == soulInfo.getId() || !string.IsNullOrEmpty(goods.getDes())) {
				continue;
			}
			Transform tempMc = Instantiate(Viewer.SoulItemT) as Transform;
			tempMc.name = "item" + i;
			tempMc.parent = Viewer.SoulGrid.transform;
			tempMc.localPosition = Vector3.zero;
			tempMc.localScale = Vector3.one;
			C_Soul tempSoul = new C_Soul();
			tempSoul.Build(tempMc.gameObject, transform);
			tempSoul.Modeler.setInfo(goods, 2, tempSoul);
			tempSoul.Viewer.SelectedBg.SetActive(false);
			soulList.Add(tempSoul);
		}
		Viewer.SoulGrid.Reposition();
		Viewer.SoulName.text = _root.getTextColorByStars(soulInfo.getStars()) + soulInfo.getName();
		Viewer.SoulPic.spriteName = soulInfo.getSmallIcon();
		Viewer.SoulBg.color = HeroUtil.bgColor(soulInfo.getStars());
		Viewer.Bouns.text = soulInfo.getBouns();
		showExp();
	}

	private int getMaxLevel()
	{
		// The cap rises by 5 every 10 player levels. For example, player level 27 gives (2 + 1) *
		// 5 = 15, and level 9 gives 5.
		return (_root.UserInfo["level"].AsInt / 10 + 1) * 5;
	}

	//当前经验加上所选徽章经验，推算升级后的等级
	private void showExp()
	{
		int max = getMaxLevel();
		int exp = soulInfo.getStrengthexp();
		for (int i = 0; i < selectedGoods.Count; i++) {
			exp += selectedGoods[i].getSellexp() + selectedGoods[i].getStrengthexp();
		}
		int need = 0;
		nextLevel = soulInfo.getStrengthlevel();
		JSONNode levelup = _root.getData("sg_levelup", soulInfo.getLevelupId());
		// The loop spends exp one level at a time until the next level costs more than is left or
		// the cap is reached. Example: at level 3 with 150 exp, where lv4 costs 100 and lv5 costs
		// 200, nextLevel becomes 4 with 50 left, and the bar shows 50/200 = 0.25. With no
		// sg_levelup row, need stays 0.
		while (levelup != null && nextLevel < max) {
			need = levelup["lv" + (nextLevel + 1)].AsInt;
			if (exp < need) {
				break;
			}
			exp -= need;
			nextLevel++;
		}
		Viewer.SoulLevel.text = soulInfo.getStrengthlevel() + "/" + max;
		Viewer.NextLevel.text = nextLevel.ToString();
		Viewer.ExpText.text = exp + "/" + need;
		// When need is 0 or the cap is reached, the bar shows full instead of dividing.
		Viewer.ExpBar.value = (need > 0 && nextLevel < max) ? exp * 1.0f / need : 1f;
		Viewer.SelectNum.text = selectedGoods.Count.ToString();
	}

	public void addSelectedSoul(C_Soul soul)
	{
		selectedSouls.Add(soul);
	}

	public void removeSelectedSoul(C_Soul soul)
	{
		selectedSouls.Remove(soul);
	}

	public void setAddedExpInfo(Goods goods)
	{
		selectedGoods.Add(goods);
		showExp();
	}

	public void setReducedExpInfo(Goods goods)
	{
		selectedGoods.Remove(goods);
		showExp();
	}

	//自动选择三星及以下的徽章，直到可升到等级上限
	public void on_AutoSelectBtn_click(EventData e)
	{
		// The cap is checked again before each cell, but nextLevel changes only when showExp runs,
		// so the loop stops early only if selecting a cell leads back to showExp.
		for (int i = 0; i < soulList.Count && nextLevel < getMaxLevel(); i++) {
			M_Soul soul = soulList[i].Modeler;
			if (!soul.whetherSelected() && soul.getSoulStar() <= 3) {
				soul.setSelect();
			}
		}
	}

	public void on_UpgradeBtn_click(EventData e)
	{
		// The cap is tested on the current level, not on the previewed nextLevel.
		if (soulInfo.getStrengthlevel() >= getMaxLevel()) {
			SceneConfig.instance().show_systemTips("徽章已达到等级上限");
			return;
		}
		if (selectedSouls.Count == 0) {
			SceneConfig.instance().show_systemTips("请选择要吞噬的徽章");
			return;
		}
		JSONArray ids = new JSONArray();
		for (int i = 0; i < selectedGoods.Count; i++) {
			ids[i] = selectedGoods[i].getBackId();
		}
		JSONNode _obj = new JSONClass();
		_obj["code"] = "13-10";
		_obj["data"] = new JSONClass();
		_obj["data"]["user_item_id"] = soulInfo.getBackId();
		_obj["data"]["user_item_ids"] = ids;
		_root.NetProxyInc.send_to_socket_php(_obj, true);
	}

	public void Php_13_10(EventData e)
	{
		JSONNode data = e.Data as JSONNode;
		JSONNode content = data["content"];
		_root.BagDataInc.analyseArrayDatas(content["itemlist"] as JSONArray);
		// Mode 3 is a badge worn by a squad hero, so the hero list is updated from the same reply.
		if (mode == 3) {
			_root.heroService.updateHeroList(content);
		}
		_root.RefreshPurse(content["purse"]);
		// The badge is fetched again by id after analyseArrayDatas has updated the bag, so
		// soulInfo carries the new level and exp.
		soulInfo = _root.BagDataInc.getGoodsById(soulInfo.getId());
		SceneConfig.instance().show_systemTips("升级成功");
		soulListInit();
	}

	//返回打开升级界面的地方：编队的徽章页或者猎魂的战魂列表
	public void on_CloseBtn_click(EventData e)
	{
		if (mode == 3) {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Squad"]);
			// The squad object is looked up by name right after add_control_json, then switched to
			// this hero's badge page.
			M_Squad squad = GameObject.Find("C_Squad").GetComponent<M_Squad>();
			squad.heroChanged(heroIndex);
			squad.changeToSoulsView();
		} else {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["HunterSoul"]);
			GameObject.Find("HunterSoul").GetComponent<M_HunterSoul>().changeToHuntSoul();
		}
	}
}
