/*
 * Fills one row in one of three states: a bag pet, a picker pet or a pet piece, each turning on
 * its own child root after the others are hidden. In the bag state a slotted pet can be fed or
 * learn skills through PetMain. In the picker state taps are reported to M_PetList. In the piece
 * state 26-8 is sent to combine, and the reply reloads PetMain and closes the bag.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// One row of the pet bag (a pet, or a pet piece that combines with 26-8) or of the pet picker
/// (M_PetList); each state shows its own child root.
/// </summary>
public class M_PetItem : ModelBase
{
	public V_PetItem Viewer;
	public C_PetItem Controler;

	private JSONNode petInfo;
	private Goods patchInfo;
	/// <summary>
	/// Set only by on_CombineBtn_click once its checks pass, and reset by the first 26-8 reply this
	/// row handles.
	/// </summary>
	private bool combineMark = false;

	public void init()
	{
		Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_IconBtn_click", new EventData(this, null)));
		Viewer.ChooseBtn.onClick.Add(new EventDelegate(this, "on_ChooseBtn_click", new EventData(this, null)));
		// Feed and learn-skill share one handler; the 1 or 2 passed here reaches it as e.Data and
		// tells PetMain which mode to open.
		Viewer.FeedBtn.onClick.Add(new EventDelegate(this, "on_FeedBtn_click", new EventData(this, null, 1)));
		Viewer.LearnSkillBtn.onClick.Add(new EventDelegate(this, "on_FeedBtn_click", new EventData(this, null, 2)));
		Viewer.CombineBtn.onClick.Add(new EventDelegate(this, "on_CombineBtn_click", new EventData(this, null)));
		EventCenter.instance().asyn_add(this, "Php_26_8");
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_26_8");
	}

	//背包中的宠物，上阵的可以去喂养或领悟
	public void setBagPetItem(JSONNode _petInfo)
	{
		setPetShow(_petInfo);
		// A position of -1 means the pet is on no slot, so only slotted pets get the feed and
		// learn controls.
		Viewer.FeedStateT.gameObject.SetActive(_petInfo["position"].AsInt != -1);
	}

	//选择列表中的宠物
	public void setSelectPetItem(JSONNode _petInfo)
	{
		setPetShow(_petInfo);
		Viewer.SelectStateT.gameObject.SetActive(true);
		setSelected(false);
	}

	public void setSelected(bool flag)
	{
		Viewer.GouT.gameObject.SetActive(flag);
		Viewer.SelectT.gameObject.SetActive(flag);
	}

	private void setPetShow(JSONNode _petInfo)
	{
		petInfo = _petInfo;
		// Every root is hidden first, so each setter leaves only its own state visible;
		// setSelectPetItem then turns SelectStateT back on.
		Viewer.PatchT.gameObject.SetActive(false);
		Viewer.SelectStateT.gameObject.SetActive(false);
		Viewer.FeedStateT.gameObject.SetActive(false);
		Viewer.PetInfoT.gameObject.SetActive(true);
		JSONNode row = _root.getData("sg_pet", _petInfo["pet_id"]);
		int stars = row["stars"].AsInt;
		Viewer.PetName.text = row["name"];
		Viewer.PetPic.spriteName = row["icon2"];
		Viewer.PetLevel.text = _petInfo["forwardlevel"];
		Viewer.SkillPoint.text = _petInfo["skillpoint"];
		Viewer.BattlePoint.text = _petInfo["strength"];
		setStars(stars);
	}

	//宠物碎片
	public void setPatchPetItem(Goods goods)
	{
		patchInfo = goods;
		Viewer.PetInfoT.gameObject.SetActive(false);
		Viewer.SelectStateT.gameObject.SetActive(false);
		Viewer.FeedStateT.gameObject.SetActive(false);
		Viewer.PatchT.gameObject.SetActive(true);
		Viewer.PetName.text = goods.getName();
		Viewer.PetPic.spriteName = goods.getSmallIcon();
		Viewer.PatchNum.text = goods.getCount() + "/" + goods.getCombineneeds();
		// Example: holding 7 of 10 needed shows 7/10 and the unfinished marker; holding 10 or more
		// shows the finished one.
		bool complete = goods.getCount() >= goods.getCombineneeds();
		Viewer.CompleteT.gameObject.SetActive(complete);
		Viewer.UncompleteT.gameObject.SetActive(!complete);
		setStars(goods.getStars());
	}

	private void setStars(int stars)
	{
		for (int i = 0; i < Viewer.Stars.Length; i++) {
			// The first stars markers light up: 3 stars on five markers shows markers 0 to 2.
			Viewer.Stars[i].gameObject.SetActive(i < stars);
		}
		Viewer.PetBg.color = HeroUtil.bgColor(stars);
	}

	public void on_IconBtn_click(EventData e)
	{
		// A row filled only by setPatchPetItem has no petInfo, so tapping it opens nothing. Bag
		// pets open the detail with no slot list, which hides change and unload.
		if (petInfo == null) {
			return;
		}
		C_PetDetailInfo c_PetDetailInfo = new C_PetDetailInfo();
		_root.MVCManagerInc.add_control("C_PetDetailInfo", c_PetDetailInfo);
		c_PetDetailInfo.Modeler.setPetInfo(petInfo, null);
	}

	public void on_ChooseBtn_click(EventData e)
	{
		GameObject.Find("PetList").GetComponent<M_PetList>().choosePet(this, petInfo);
	}

	//1 喂养，2 领悟技能
	public void on_FeedBtn_click(EventData e)
	{
		GameObject.Find("PetMain").GetComponent<M_PetMain>().BagToMain(petInfo["pet_id"].AsInt, (int)e.Data);
		// The bag closes only after PetMain has been given the pet id and the mode.
		_root.MVCManagerInc.del_control("C_PetBag");
	}

	public void on_CombineBtn_click(EventData e)
	{
		if (patchInfo.getCount() < patchInfo.getCombineneeds()) {
			SceneConfig.instance().show_systemTips("碎片数量不足");
			return;
		}
		// Both checks run locally before anything is sent: too few pieces or a full pet bag stops
		// with a tip.
		if ((_root.MVCManagerInc.get_model("C_PetBag") as M_PetBag).petBagContentOverflow()) {
			SceneConfig.instance().show_systemTips("宠物背包已满");
			return;
		}
		combineMark = true;
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"] = "26-8";
		_sendObject["data"] = new JSONClass();
		_sendObject["data"]["user_item_id"] = patchInfo.getBackId();
		_root.NetProxyInc.send_to_socket_php(_sendObject, true);
	}

	//合成后关闭背包并刷新宠物信息
	public void Php_26_8(EventData e)
	{
		// Every bag row gets the reply; only the row that sent it acts.
		if (!combineMark) {
			return;
		}
		combineMark = false;
		JSONNode data = e.Data as JSONNode;
		// The reply's itemlist updates the bag data first; PetMain then reloads its pets and the
		// bag is closed.
		_root.BagDataInc.analyseArrayDatas(data["content"]["itemlist"] as JSONArray);
		SceneConfig.instance().show_systemTips("合成成功");
		GameObject.Find("PetMain").GetComponent<M_PetMain>().petInfoRequest();
		_root.MVCManagerInc.del_control("C_PetBag");
	}
}
