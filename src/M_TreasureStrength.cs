using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

/// <summary>
/// Treasure strengthening: up to 5 other treasures, picked in C_StrengthChoose (registered as
/// "strengthchoose") or by auto-add, are eaten for their exp. markTag 3 comes from the bag, 4 from
/// the squad; that screen is hidden meanwhile.
/// </summary>
public class M_TreasureStrength : ModelBase
{
	public V_TreasureStrength Viewer;
	public C_TreasureStrength Controler;

	private Goods goodInfo;
	private int markTag;
	private int latestLevel;
	private List<string> selectIds = new List<string>();

	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_13_9");

		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
		Viewer.StrengthBtn.onClick.Add(new EventDelegate(this, "on_strength_click", new EventData(this, null)));
		Viewer.AutoAddBtn.onClick.Add(new EventDelegate(this, "on_autoadd_click", new EventData(this, null)));
		for (int i = 0; i < 5; i++) {
			Viewer.AddBtns[i].onClick.Add(new EventDelegate(this, "on_add_click", new EventData(this, null)));
		}
	}

	/// <summary>
	/// Back to the squad, or to the bag rebuilt on its treasure tab, as the eaten treasures are gone.
	/// </summary>
	private void on_close_click()
	{
		if (markTag == 4) {
			_root.MVCManagerInc.add_control("C_Squad", null);
		} else {
			BagParam.bagType = 11;
			_root.MVCManagerInc.del_control("C_Bag");
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Bag"]);
		}
		_root.MVCManagerInc.del_control("C_TreasureStrength");
	}

	public void setInfo(Goods good, int _markTag)
	{
		goodInfo = good;
		markTag = _markTag;
		_root.MVCManagerInc.hide_control(markTag == 4 ? "C_Squad" : "C_Bag");
		int stars = good.getStars();
		Viewer.Name.text = _root.getTextColorByStars(stars) + good.getName();
		Viewer.Quality.text = good.getQuality().ToString();
		Viewer.Icon.spriteName = good.getSmallIcon();
		Viewer.IconBg.color = HeroUtil.bgColor(stars);
		for (int i = 0, len = Viewer.Stars.Length; i < len; i++) {
			Viewer.Stars[i].SetActive(i < stars);
		}
		Viewer.CurStrengthLv.text = "Lv." + good.getStrengthlevel();
		Viewer.Bouns.text = good.getBouns();
		Viewer.NextBouns.text = HeroUtil.calculate_treasure_unlock_bouns(good);
		refreshAdded();
	}

	/// <summary>
	/// Each eaten treasure gives its sell exp plus its own strengthen exp. Row levelup_id of
	/// sg_levelup holds in lv(N+1) the exp from level N to N+1, which gives the level after eating.
	/// </summary>
	private void refreshAdded()
	{
		int exp = 0;
		for (int i = 0; i < 5; i++) {
			Goods g = i < selectIds.Count ? _root.BagDataInc.getGoodsById(int.Parse(selectIds[i])) : null;
			Viewer.AddIcons[i].spriteName = g == null ? string.Empty : g.getSmallIcon();
			if (g != null) {
				exp += g.getSellexp() + g.getStrengthexp();
			}
		}
		JSONNode levels = _root.getData("sg_levelup", goodInfo.getLevelupId());
		int lv = goodInfo.getStrengthlevel();
		int left = goodInfo.getStrengthexp() + exp;
		while (0 < levels["lv" + (lv + 1)].AsInt && levels["lv" + (lv + 1)].AsInt <= left) {
			left -= levels["lv" + (lv + 1)].AsInt;
			lv++;
		}
		Viewer.Exp.text = goodInfo.getStrengthexp() + "/" + levels["lv" + (goodInfo.getStrengthlevel() + 1)].AsInt;
		Viewer.GetExp.text = exp.ToString();
		Viewer.NextStrengthLv.text = "Lv." + lv;
	}

	/// <summary>
	/// The picker may answer at once (nothing to eat), so this screen is hidden before initData.
	/// </summary>
	private void on_add_click()
	{
		C_StrengthChoose choose = new C_StrengthChoose();
		_root.MVCManagerInc.add_control("strengthchoose", choose);
		Viewer.gameObject.SetActive(false);
		choose.Modeler.initData(goodInfo.getBackId(), selectIds, 2);
	}

	public void onStrengthGoodsChooseReturn(List<string> ids)
	{
		selectIds = new List<string>(ids);
		_root.MVCManagerInc.del_control("strengthchoose");
		Viewer.gameObject.SetActive(true);
		refreshAdded();
	}

	private void on_autoadd_click()
	{
		List<Goods> list = HeroUtil.goodsListSort(_root.BagDataInc.getStrengthAddedTreasure(goodInfo.getBackId(), true), 1);
		if (null == list) {
			SceneConfig.instance().show_systemTips("没有可用于强化的宝物");
			return;
		}
		selectIds.Clear();
		for (int i = 0; i < list.Count && i < 5; i++) {
			selectIds.Add(list[i].getBackId());
		}
		refreshAdded();
	}

	private void on_strength_click()
	{
		if (selectIds.Count == 0) {
			SceneConfig.instance().show_systemTips("请选择要吞噬的宝物");
			return;
		}
		latestLevel = goodInfo.getStrengthlevel();
		JSONNode data = new JSONClass();
		data["code"] = "13-9";
		data["data"] = new JSONClass();
		data["data"]["user_item_id"] = goodInfo.getBackId();
		JSONArray ids = new JSONArray();
		foreach (string id in selectIds) {
			ids.Add(id);
		}
		data["data"]["user_item_ids"] = ids;
		_root.NetProxyInc.send_to_socket_php(data);
	}

	/// <summary>
	/// The reply deletes the eaten treasures and updates this one, which is fetched again by id.
	/// </summary>
	public void Php_13_9(EventData _v)
	{
		JSONNode datas = (_v.Data as JSONNode)["content"];
		_root.BagDataInc.analyseArrayDatas(datas["itemlist"] as JSONArray);
		_root.RefreshPurse(datas["purse"]);
		selectIds.Clear();
		setInfo(_root.BagDataInc.getGoodsById(goodInfo.getId()), markTag);

		Transform success = Instantiate(Viewer.SuccessAnimator) as Transform;
		success.parent = Viewer.SuccessPanleObj;
		success.localPosition = Vector3.zero;
		success.localScale = Vector3.one;
		int up = goodInfo.getStrengthlevel() - latestLevel;
		success.GetComponent<EquipStrengthSuccess>().init(up, 1 < up);
		EventCenter.instance().asyn_send(this, "checkNextNode");
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_13_9");
	}
}
