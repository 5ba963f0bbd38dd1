/*
 * Lists the unslotted pets as picker rows and acts on a tap in one of two modes. In place mode,
 * choosePet checks with PetMain that no pet of that kind is already on a slot and sends 26-2 for
 * the stored slot; the reply reloads PetMain and closes the picker. In devour mode a tap only
 * marks one selected pet, and ConfirmBtn passes its id, icon, stars, skill points and kind to
 * PetMain before closing.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Picker of the pets not on a slot. By default a tap puts the pet on the slot (26-2); after
/// setShowType it picks the pet to be devoured, which ConfirmBtn hands to M_PetMain.
/// </summary>
public class M_PetList : ModelBase
{
	public V_PetList Viewer;
	public C_PetList Controler;

	private int position;
	private bool eatMode = false;
	private JSONNode selectedPet;
	private M_PetItem selectedItem;

	public void init()
	{
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_ConfirmBtn_click", new EventData(this, null)));
		EventCenter.instance().asyn_add(this, "Php_26_2");
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_26_2");
	}

	//_userPetId 为当前栏位的宠物，它已上阵，随其他上阵宠物一起被排除
	public void petListInit(JSONArray _petList, int _position, int _userPetId, int _type)
	{
		// position is kept for the 26-2 request in place mode.
		position = _position;
		for (int i = 0; i < _petList.Count; i++) {
			JSONNode pet = _petList[i];
			if (pet["position"].AsInt != -1) {
				continue;
			}
			// Rows are named by their index in the full list, so names skip numbers where slotted
			// pets were passed over.
			Transform tmp = Instantiate(Viewer.PetItemT) as Transform;
			tmp.name = "item" + i;
			tmp.parent = Viewer.PetListGrid.transform;
			tmp.localPosition = Vector3.zero;
			tmp.localScale = Vector3.one;
			C_PetItem controller = new C_PetItem();
			controller.Build(tmp.gameObject, transform);
			controller.Modeler.setSelectPetItem(pet);
		}
		Viewer.PetListGrid.Reposition();
		// petListInit hides the bottom bar, so setShowType must come after it for devour mode to
		// show the bar.
		Viewer.BottomT.gameObject.SetActive(false);
		Viewer.SelectNum.text = "0";
	}

	//吞噬模式
	public void setShowType()
	{
		eatMode = true;
		Viewer.BottomT.gameObject.SetActive(true);
		Viewer.GotSkillPoint.text = "0";
	}

	public void choosePet(M_PetItem item, JSONNode pet)
	{
		M_PetMain petMain = GameObject.Find("PetMain").GetComponent<M_PetMain>();
		if (!eatMode) {
			if (!petMain.whetherCanUpline(pet["pet_id"].AsInt)) {
				SceneConfig.instance().show_systemTips("同类宠物只能上阵一只");
				return;
			}
			JSONNode _sendObject = new JSONClass();
			_sendObject["code"] = "26-2";
			_sendObject["data"] = new JSONClass();
			_sendObject["data"]["user_pet_id"] = pet["id"];
			_sendObject["data"]["position"].AsInt = position;
			_root.NetProxyInc.send_to_socket_php(_sendObject, true);
			return;
		}
		// Selection is single: the previous row is unmarked before the new one is marked, and the
		// count shows 1 from then on.
		if (selectedItem != null) {
			selectedItem.setSelected(false);
		}
		selectedItem = item;
		selectedPet = pet;
		item.setSelected(true);
		Viewer.SelectNum.text = "1";
		// Only a pet of the same kind gives skill points, as in M_PetMain.setEatPetInfo.
		Viewer.GotSkillPoint.text = pet["pet_id"].AsInt == petMain.getCurrentPetId() ? (string)pet["skillpoint"] : "0";
	}

	public void on_ConfirmBtn_click(EventData e)
	{
		if (selectedPet == null) {
			SceneConfig.instance().show_systemTips("请选择要吞噬的宠物！");
			return;
		}
		JSONNode row = _root.getData("sg_pet", selectedPet["pet_id"]);
		GameObject.Find("PetMain").GetComponent<M_PetMain>().setEatPetInfo(selectedPet["id"].AsInt, row["icon2"], row["stars"].AsInt, selectedPet["skillpoint"], selectedPet["pet_id"].AsInt);
		_root.MVCManagerInc.del_control("C_PetList");
	}

	public void on_ReturnBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_PetList");
	}

	public void Php_26_2(EventData e)
	{
		GameObject.Find("PetMain").GetComponent<M_PetMain>().petInfoRequest();
		_root.MVCManagerInc.del_control("C_PetList");
	}
}
