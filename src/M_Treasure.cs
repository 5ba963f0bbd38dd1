/*
 * Builds the treasure board from the local item tables and the bag, and talks to the server for
 * combining, truce and raid lists. showTab reads the treasures of the current tab and clones one
 * strip icon and one plate for each, kept in iconList and plateList at matching indexes; the
 * centring callback keeps currentPlate in step. A piece tap stores pieceItemInfo and shows the
 * reused info popup, whose Rob leads to getRobList and the 27-2 list. Replies to 27-4 and 27-5
 * update the bag data, then the counts, plates and truce countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Treasure snatch screen: tab 0 attack and tab 1 defence treasures, one plate per treasure with
/// its pieces around it; a piece opens its info, whose Rob button asks for the raid list.
/// </summary>
public class M_Treasure : ModelBase
{
	public V_Treasure Viewer;
	public C_Treasure Controler;
	
	/// <summary>
	/// sg_item row of the piece last tapped; the raid rows read its id and stars.
	/// </summary>
	public JSONNode pieceItemInfo;
	
	//免战牌
	private const int TRUCE_CARD_ID = 27901;
	
	/// <summary>
	/// Index of the selected tab: tab 0 queries category 1 and tab 1 queries category 2.
	/// </summary>
	private int currentTab;
	/// <summary>
	/// Index into treasures, iconList and plateList of the centred plate.
	/// </summary>
	private int currentPlate;
	/// <summary>
	/// Truce seconds left, shown and counted down by timecount.
	/// </summary>
	private int remaintime;
	private List<JSONNode> treasures;
	private List<C_TreasureIcon> iconList;
	private List<C_TreasurePlate> plateList;
	private C_TreasurePieceInfo pieceInfo;
	private C_TreasureAvoidWar avoidWar;
	
	public void init()
	{
		// The lists are created before refreshPanel because showTab destroys and clears their old
		// contents first.
		treasures = new List<JSONNode>();
		iconList = new List<C_TreasureIcon>();
		plateList = new List<C_TreasurePlate>();
		
		for (int i = 0; i < Viewer.TabBtns.Length; i++) {
			Viewer.TabBtns[i].onClick.Add(new EventDelegate(this, "on_TabBtn_click", new EventData(this, null, i)));
		}
		Viewer.BackBtn.onClick.Add(new EventDelegate(this, "on_BackBtn_click", new EventData(this)));
		Viewer.AvoidWarBtn.onClick.Add(new EventDelegate(this, "on_AvoidWarBtn_click", new EventData(this)));
		Viewer.CombineBtn.onClick.Add(new EventDelegate(this, "on_CombineBtn_click", new EventData(this)));
		Viewer.CenterOnChild.onCenter = new UICenterOnChild.OnCenterCallback(OnCenterCallback);
		Viewer.EffectObj.SetActive(false);
		
		// The piece info and truce popups are built once here and hidden, then shown again with
		// new data for each use.
		pieceInfo = new C_TreasurePieceInfo();
		pieceInfo.Build(clone(Viewer.PieceInfoMC, Viewer.PieceInfoParentMc), transform);
		pieceInfo.Modeler.parent = this;
		pieceInfo.ViewerGameObj.SetActive(false);
		avoidWar = new C_TreasureAvoidWar();
		avoidWar.Build(clone(Viewer.AvoidWarMC, Viewer.transform), transform);
		avoidWar.Modeler.parent = this;
		avoidWar.ViewerGameObj.SetActive(false);
		
		EventCenter.instance().asyn_add(this, "Php_27_1");
		EventCenter.instance().asyn_add(this, "Php_27_2");
		EventCenter.instance().asyn_add(this, "Php_27_4");
		EventCenter.instance().asyn_add(this, "Php_27_5");
		
		refreshPanel();
	}
	
	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_27_1");
		EventCenter.instance().remove(this, "Php_27_2");
		EventCenter.instance().remove(this, "Php_27_4");
		EventCenter.instance().remove(this, "Php_27_5");
		SceneConfig.instance().ReleaseTexture();
	}
	
	/// <summary>
	/// Redraws counts and plates (after a battle or a combine) and asks again for the truce time.
	/// </summary>
	public void refreshPanel()
	{
		setUserInfo();
		showTab();
		JSONNode _info = new JSONClass();
		_info["code"] = "27-1";
		// The 27-1 reply only feeds the truce countdown through setTruce.
		_info["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	public int getCurrentIndex()
	{
		return currentTab;
	}
	
	private void setUserInfo()
	{
		JSONNode info = _root.UserInfo;
		Viewer.Power.text = info["strength"];
		Viewer.Copper.text = info["copper"];
		Viewer.Gold.text = info["gold"];
		Viewer.PropNum.text = getCount(TRUCE_CARD_ID).ToString();
	}
	
	/// <summary>
	/// Pieces of one treasure (sg_item type 12 whose combine_id is the treasure).
	/// </summary>
	public List<JSONNode> getPieces(string treasureId)
	{
		// Rows are ordered by id, so the pieces come back in the same order on every call.
		return query("SELECT * FROM sg_item WHERE type = 12 AND combine_id = ? ORDER BY id", treasureId);
	}
	
	private List<JSONNode> query(string sql, string arg)
	{
		List<JSONNode> rows = new List<JSONNode>();
		// One argument is bound; Step yields rows until the result ends, and the statement is then
		// released.
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		qr.Bind(arg);
		while (qr.Step()) {
			rows.Add(qr.GetOneData());
		}
		qr.Release();
		return rows;
	}
	
	public int getCount(int itemId)
	{
		int count = 0;
		// Sums every bag stack of the item: stacks of 2 and 3 give 5, and no stack gives 0.
		foreach (Goods good in _root.BagDataInc.getGoodsByItemId(itemId)) {
			count += good.getCount();
		}
		return count;
	}
	
	/// <summary>
	/// True when every piece is held as often as its combineneeds asks (at least once).
	/// </summary>
	public bool canCombine(string treasureId)
	{
		foreach (JSONNode piece in getPieces(treasureId)) {
			// Max(1, …) asks for at least one piece even where combineneeds is 0 or missing.
			// Example: combineneeds 3 with 2 held returns false. A treasure with no pieces passes,
			// but showTab lists only treasures that have pieces.
			if (getCount(piece["id"].AsInt) < Mathf.Max(1, piece["combineneeds"].AsInt))
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Rebuilds the treasure strip and the plates of the current tab (category tab+1), keeping the
	/// selected plate when it still exists.
	/// </summary>
	private void showTab()
	{
		// Old clones are destroyed before the lists are cleared, so tab switches and refreshes do
		// not stack plates.
		foreach (C_TreasureIcon icon in iconList) icon.Destroy();
		foreach (C_TreasurePlate plate in plateList) plate.Destroy();
		iconList.Clear();
		plateList.Clear();
		
		// Only type 11 rows that some type 12 piece names as combine_id are listed; tab 0 reads
		// category 1.
		treasures = query("SELECT * FROM sg_item WHERE type = 11 AND category = ? AND id IN (SELECT combine_id FROM sg_item WHERE type = 12) ORDER BY id", (currentTab + 1).ToString());
		for (int i = 0; i < treasures.Count; i++) {
			C_TreasureIcon icon = new C_TreasureIcon();
			icon.Build(clone(Viewer.IconMC, Viewer.IconGrid.transform), transform);
			icon.Modeler.parent = this;
			icon.Modeler.setInfo(treasures[i], getCount(treasures[i]["id"].AsInt));
			iconList.Add(icon);
			
			C_TreasurePlate plate = new C_TreasurePlate();
			plate.Build(clone(Viewer.TreasureMC, Viewer.ContentGrid.transform), transform);
			plate.Modeler.parent = this;
			plate.Modeler.setInfo(treasures[i]);
			plateList.Add(plate);
		}
		Viewer.IconGrid.Reposition();
		Viewer.ContentGrid.Reposition();
		Viewer.IconScroll.ResetPosition();
		Viewer.ContentScroll.ResetPosition();
		// A plate index left over from a longer list falls back to 0; with no treasures, nothing
		// is centred.
		if (currentPlate >= treasures.Count) currentPlate = 0;
		if (treasures.Count > 0) Viewer.CenterOnChild.CenterOn(plateList[currentPlate].ViewerGameObj.transform);
	}
	
	public GameObject clone(Transform template, Transform parent)
	{
		Transform mc = Instantiate(template) as Transform;
		mc.parent = parent;
		mc.localPosition = Vector3.zero;
		mc.localScale = Vector3.one;
		return mc.gameObject;
	}
	
	private void OnCenterCallback(GameObject centeredObject)
	{
		for (int i = 0; i < plateList.Count; i++) {
			// Plates and icons share indexes, so the plate found here also moves the highlight
			// onto its strip icon.
			if (plateList[i].ViewerGameObj == centeredObject) {
				currentPlate = i;
				Viewer.SelectEffect.position = iconList[i].ViewerGameObj.transform.position;
			}
		}
	}
	
	/// <summary>
	/// A piece opens its info popup; a treasure of the strip centres its plate.
	/// </summary>
	public void onIconClick(JSONNode row)
	{
		if (row["type"].AsInt == 12) {
			pieceItemInfo = row;
			pieceInfo.Modeler.setInfo(row, getCount(row["id"].AsInt));
			pieceInfo.ViewerGameObj.SetActive(true);
			return;
		}
		// Strip icons were given the nodes held in treasures; a row not found there does nothing.
		int index = treasures.IndexOf(row);
		if (index >= 0) Viewer.CenterOnChild.CenterOn(plateList[index].ViewerGameObj.transform);
	}
	
	public void on_TabBtn_click(EventData e)
	{
		int tab = (int)e.Data;
		if (tab == currentTab) return;
		// The old and new tabs swap sprite name and label colour, so the selected look moves to
		// the tapped tab; the plate then resets to the first.
		Color tempColor = Viewer.TabLabels[currentTab].color;
		string spriteName = Viewer.TabSprites[currentTab].spriteName;
		Viewer.TabSprites[currentTab].spriteName = Viewer.TabSprites[tab].spriteName;
		Viewer.TabLabels[currentTab].color = Viewer.TabLabels[tab].color;
		Viewer.TabSprites[tab].spriteName = spriteName;
		Viewer.TabLabels[tab].color = tempColor;
		currentTab = tab;
		currentPlate = 0;
		showTab();
	}
	
	public void on_BackBtn_click(EventData e)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
	}
	
	public void on_CombineBtn_click(EventData e)
	{
		if (treasures.Count == 0) return;
		// The treasure of the centred plate is checked locally before 27-4 is sent.
		string id = treasures[currentPlate]["id"];
		if (!canCombine(id)) {
			SceneConfig.instance().show_systemTips("碎片不足，无法合成");
			return;
		}
		JSONNode _info = new JSONClass();
		_info["code"] = "27-4";
		_info["data"] = new JSONClass();
		_info["data"]["item_id"] = id;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	public void on_AvoidWarBtn_click(EventData e)
	{
		avoidWar.Modeler.setInfo(getCount(TRUCE_CARD_ID));
		avoidWar.ViewerGameObj.SetActive(true);
	}
	
	/// <summary>
	/// Type 1 uses a truce card, type 2 pays gold.
	/// </summary>
	public void buyTruce(int type)
	{
		// Only the card path is checked locally; the gold path goes straight to the server.
		if (type == 1 && getCount(TRUCE_CARD_ID) == 0) {
			SceneConfig.instance().show_systemTips("免战牌不足");
			return;
		}
		JSONNode _info = new JSONClass();
		_info["code"] = "27-5";
		_info["data"] = new JSONClass();
		_info["data"]["type"].AsInt = type;
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// Asks for the raid list of the tapped piece.
	/// </summary>
	public void getRobList()
	{
		JSONNode _info = new JSONClass();
		_info["code"] = "27-2";
		_info["data"] = new JSONClass();
		// Reads pieceItemInfo, so this must follow a piece tap through onIconClick.
		_info["data"]["item_id"] = pieceItemInfo["id"];
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	public void Php_27_1(EventData e)
	{
		setTruce((e.Data as JSONNode)["content"]["userinfo"]["truceremainseconds"].AsInt);
	}
	
	/// <summary>
	/// Opens the raid list the first time, then only refills it.
	/// </summary>
	public void Php_27_2(EventData e)
	{
		M_TreasureRobList robList = _root.MVCManagerInc.get_model("C_TreasureRobList") as M_TreasureRobList;
		// A null model means the raid list is not open yet, so it is created and linked back to
		// this board; later replies only refill it.
		if (robList == null) {
			C_TreasureRobList control = new C_TreasureRobList();
			_root.MVCManagerInc.add_control("C_TreasureRobList", control);
			robList = control.Modeler;
			robList.parent = this;
		}
		pieceInfo.ViewerGameObj.SetActive(false);
		robList.setInfo((e.Data as JSONNode)["content"]);
	}
	
	public void Php_27_4(EventData e)
	{
		JSONNode con = (e.Data as JSONNode)["content"];
		// The bag data is updated first so setUserInfo and showTab count the new holdings; the tip
		// names only the first reward item.
		_root.BagDataInc.analyseArrayDatas(con["itemlist"] as JSONArray);
		RewardData reward = new RewardData();
		reward.init(_root, con["rewards"]);
		List<JSONNode> items = reward.getRewardItems();
		if (items.Count > 0) {
			SceneConfig.instance().show_systemTips("合成成功，获得" + (string)items[0]["name"]);
		}
		Viewer.EffectObj.SetActive(true);
		// The effect stays on for one second.
		Invoke("hideEffect", 1f);
		setUserInfo();
		showTab();
	}
	
	private void hideEffect()
	{
		Viewer.EffectObj.SetActive(false);
	}
	
	public void Php_27_5(EventData e)
	{
		JSONNode con = (e.Data as JSONNode)["content"];
		_root.BagDataInc.analyseArrayDatas(con["itemlist"] as JSONArray);
		_root.RefreshPurse(con["purse"]);
		setUserInfo();
		setTruce(con["userinfo"]["truceremainseconds"].AsInt);
		avoidWar.ViewerGameObj.SetActive(false);
		SceneConfig.instance().show_systemTips("免战成功");
	}
	
	private void setTruce(int seconds)
	{
		remaintime = seconds;
		if (remaintime > 0) {
			// Repeated calls do not start a second timer; a zero or negative time stops it and
			// clears the label.
			if (!IsInvoking("timecount")) InvokeRepeating("timecount", 0, 1);
		} else {
			CancelInvoke("timecount");
			Viewer.FreeTime.text = string.Empty;
		}
	}
	
	private void timecount()
	{
		// Shows the time before lowering it: 2 seconds shows 2, then 1, and the third tick clears
		// the label and stops.
		if (remaintime <= 0) {
			Viewer.FreeTime.text = string.Empty;
			CancelInvoke("timecount");
		} else {
			Viewer.FreeTime.text = "免战剩余：" + StringUtil.getFormatTime(remaintime);
			remaintime--;
		}
	}
}
