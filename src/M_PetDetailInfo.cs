/*
 * Shows one pet's name, level, stars, portrait and learned skills in a popup. setPetInfo fills it
 * from a user pet node plus the slot list, and setLookPetInfo from a bare pet id. Both go through
 * showPet, which reads the sg_pet row and keeps petId for the skill preview. The change button
 * hands the list to the picker and closes the popup; the unload button sends 26-3, whose reply
 * refreshes PetMain and closes the popup.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Detail popup of the pet on the centred slot (change it, unload it with 26-3, preview its skills),
/// of an owned pet from the bag, or a read-only look at a sg_pet row from a reward icon.
/// </summary>
public class M_PetDetailInfo : ModelBase
{
	public V_PetDetailInfo Viewer;
	public C_PetDetailInfo Controler;

	private JSONNode petInfo;
	private JSONArray petList;
	private string petId;

	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
		Viewer.ChangePetBtn.onClick.Add(new EventDelegate(this, "on_ChangePetBtn_click", new EventData(this, null)));
		Viewer.UnloadBtn.onClick.Add(new EventDelegate(this, "on_UnloadBtn_click", new EventData(this, null)));
		Viewer.SkillPreviewBtn.onClick.Add(new EventDelegate(this, "on_SkillPreviewBtn_click", new EventData(this, null)));
		EventCenter.instance().asyn_add(this, "Php_26_3");
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_26_3");
	}

	public void setPetInfo(JSONNode _petInfo, JSONArray _petList)
	{
		petInfo = _petInfo;
		petList = _petList;
		// A pet looked at from the bag has no slot list to change it from.
		Viewer.ChangePetBtn.gameObject.SetActive(_petList != null);
		Viewer.UnloadBtn.gameObject.SetActive(_petList != null);
		// The level comes from forwardlevel; the look-only path passes 1 instead.
		showPet(_petInfo["pet_id"], _petInfo["forwardlevel"]);
		//已领悟的技能
		JSONNode bufflist = _petInfo["buff"]["bufflist"];
		// Each learned buff gets its own cloned skill row under SkillGrid, named item0, item1 and
		// so on; the grid is laid out once after all rows exist.
		for (int i = 0; i < bufflist.Count; i++) {
			Transform itemT = Instantiate(Viewer.SkillItemT) as Transform;
			itemT.name = "item" + i;
			itemT.parent = Viewer.SkillGrid.transform;
			itemT.localPosition = Vector3.zero;
			itemT.localScale = Vector3.one;
			C_PetSkillItem item = new C_PetSkillItem();
			item.Build(itemT.gameObject, transform);
			item.Modeler.setShowView(_petInfo, bufflist[i], 0, false);
		}
		Viewer.SkillGrid.Reposition();
	}

	public void setLookPetInfo(int _petId)
	{
		Viewer.ChangePetBtn.gameObject.SetActive(false);
		Viewer.UnloadBtn.gameObject.SetActive(false);
		showPet(_petId.ToString(), "1");
	}

	private void showPet(string _petId, string _level)
	{
		petId = _petId;
		JSONNode row = _root.getData("sg_pet", _petId);
		int stars = row["stars"].AsInt;
		Viewer.PetName.text = row["name"];
		Viewer.PetName.color = HeroUtil.bgColor(stars);
		Viewer.PetLevel.text = _level;
		// Only 3, 4 and 5 stars have a marker, so any other star count shows none.
		Viewer.ThreeStarT.gameObject.SetActive(stars == 3);
		Viewer.FourStarT.gameObject.SetActive(stars == 4);
		Viewer.FiveStarT.gameObject.SetActive(stars == 5);
		Viewer.PetTexture.mainTexture = SceneConfig.instance().LoadTexture("pet/" + (string)row["icon1"]);
		Viewer.PetTexture.MakePixelPerfect();
	}

	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_PetDetailInfo");
	}

	public void on_ChangePetBtn_click(EventData e)
	{
		C_PetList _c_petList = new C_PetList();
		_root.MVCManagerInc.add_control("C_PetList", _c_petList);
		// Opens the picker in place mode (type 0) with this pet's slot and id; the picker is added
		// before this popup removes itself.
		_c_petList.Modeler.petListInit(petList, petInfo["position"].AsInt, petInfo["id"].AsInt, 0);
		_root.MVCManagerInc.del_control("C_PetDetailInfo");
	}

	public void on_UnloadBtn_click(EventData e)
	{
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"] = "26-3";
		_sendObject["data"] = new JSONClass();
		_sendObject["data"]["user_pet_id"] = petInfo["id"];
		_root.NetProxyInc.send_to_socket_php(_sendObject, true);
	}

	public void on_SkillPreviewBtn_click(EventData e)
	{
		C_PetSkillPreview _c_preview = new C_PetSkillPreview();
		_root.MVCManagerInc.add_control("C_PetSkillPreview", _c_preview);
		_c_preview.Modeler.allAvaliableSkillInit(petId);
	}

	public void Php_26_3(EventData e)
	{
		// PetMain is first cleared of the unloaded pet, then asked to reload its pet data, and
		// only then does the popup close.
		M_PetMain petMain = GameObject.Find("PetMain").GetComponent<M_PetMain>();
		petMain.setAfterUnloadInfo();
		petMain.petInfoRequest();
		_root.MVCManagerInc.del_control("C_PetDetailInfo");
	}
}
