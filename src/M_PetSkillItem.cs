/*
 * Fills one pet-skill card from a JSON skill entry and the local SQLite tables, and opens the lock
 * panel when the card's picture is clicked. setShowView reads the pet's skill levels, looks up the
 * skill row and up to two affix bonuses, and colours the card by quality. It also caches the
 * skill, lock state, colour and the four bonus label texts, which on_click passes to a new
 * C_PetSkillLock. setDefaultInfo draws a level-1 card straight from a skill table row, and
 * activeSkill writes bonus labels from caller-supplied arrays. init must run after Viewer is set
 * and before setShowView, which writes into plusBuffData.
 */
using UnityEngine;
using AppDll3;
using SimpleJSON;

public class M_PetSkillItem : ModelBase
{
	public V_PetSkillItem Viewer;
	public C_PetSkillItem Controler;

	/// <summary>
	/// Set by setShowView and read by on_click; setDefaultInfo fills none of them.
	/// </summary>
	JSONNode skillInfo;
	string[] plusBuffData;
	int lockState;
	Color fontColor;

	public void init()
	{
		Viewer.PicClick.onClick.Add (new EventDelegate(this, "on_click", new EventData(this, null)));
		// Four slots, one per PlusData label: bonus name, value, second bonus name, second value.
		plusBuffData = new string[4];
	}

	public void Destroy()
	{
	}

	public void on_click(EventData e)
	{
		C_PetSkillLock ctl = new C_PetSkillLock ();
		_root.MVCManagerInc.add_control ("C_PetSkillLock", ctl);
		// Passes the values cached by the last setShowView, plus the level label's current text.
		ctl.Modeler.setSkillInfo (skillInfo, plusBuffData, lockState, fontColor, Viewer.SkillLevel.text);
	}

	public void activeSkill(string[] _plusData, int _plusNum, string _skillQuality, string _skillName, string _skillLevel)
	{
		Viewer.SkillBg.spriteName = "props_" + _skillQuality;
		Viewer.PlusData[0].text = _plusData[0];
		Viewer.PlusData[1].text = "+" + _plusData[1];
		Viewer.SkillName.text = _skillName;
		// With _plusNum 0 only the first bonus pair is shown, and labels 2 and 3 are cleared.
		// Example: plus data {"Atk","10","Def","5"} with _plusNum 0 gives "Atk", "+10", "", "".
		if (_plusNum == 0) {
			Viewer.PlusData[2].text = string.Empty;
			Viewer.PlusData[3].text = string.Empty;
		} else {
			Viewer.PlusData[2].text = _plusData[2];
			Viewer.PlusData[3].text = "+" + _plusData[3];
		}
	}

	public void setShowView(JSONNode _petInfo, JSONNode _skillInfo, int _lockState, bool _clickState = true)
	{
		skillInfo = _skillInfo;
		lockState = _lockState;
		Viewer.TextT.gameObject.SetActive (true);

		// The picture's BoxCollider is enabled only when _clickState is true.
		BoxCollider picCollider = Viewer.SkillPic.transform.GetComponent ("BoxCollider") as BoxCollider;
		if (_clickState) {
			picCollider.enabled = true;
		} else {
			picCollider.enabled = false;
		}

		string abilityData = string.Empty;
		string quality = string.Empty;
		JSONNode row;
		int petSkillId = _skillInfo ["petskill_id"].AsInt;

		//	当前技能等级
		string skillData = _petInfo ["skilldata"];
		string[] skills = skillData.Split (',');
		for (int i = 0; i < skills.Length; i++) {
			string[] pair = skills[i].Split ('|');
			if (int.Parse (pair[0]) == petSkillId) {
				Viewer.SkillLevel.text = pair[1];
			}
		}

		string sql = "SELECT * FROM sg_pet_skill WHERE id=" + petSkillId;
		SQLiteQuery q = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		// Each step overwrites the labels, so the last matching row wins. If no row matches,
		// quality and abilityData stay empty.
		while (q.Step ()) {
			row = q.GetOneData ();
			Viewer.SkillName.text = row ["name"];
			quality = row ["quality"];
			Viewer.SkillPic.atlas = Viewer.PetAtlas[3];
			Viewer.SkillPic.spriteName = row ["icon"];
			abilityData = row ["abilitydata"];
		}

		// Qualities "2" to "5" pick white, green, cyan or magenta for the name, the frame and the
		// cached fontColor. Any other value leaves all three unchanged.
		switch (quality) {
		case "2":
			Viewer.SkillName.color = Color.white;
			Viewer.SkillBg.color = Color.white;
			fontColor = Color.white;
			break;
		case "3":
			Viewer.SkillName.color = new Color (0f, 1f, 0f, 1f);
			Viewer.SkillBg.color = new Color (0f, 1f, 0f, 1f);
			fontColor = new Color (0f, 1f, 0f, 1f);
			break;
		case "4":
			Viewer.SkillName.color = new Color (0f, 1f, 1f, 1f);
			Viewer.SkillBg.color = new Color (0f, 1f, 1f, 1f);
			fontColor = new Color (0f, 1f, 1f, 1f);
			break;
		case "5":
			Viewer.SkillName.color = new Color (1f, 0f, 1f, 1f);
			Viewer.SkillBg.color = new Color (1f, 0f, 1f, 1f);
			fontColor = new Color (1f, 0f, 1f, 1f);
			break;
		}

		//	技能加成
		string[] abilities = abilityData.Split (',');
		JSONNode buff = _skillInfo ["buff"];
		for (int index = 0; index < abilities.Length; index++) {
			string[] ability = abilities[index].Split ('|');
			int affixId = int.Parse (ability[0]);
			string affixSql = "SELECT * FROM sg_affix WHERE A=" + affixId;
			SQLiteQuery affixQuery = new SQLiteQuery (_root.ConnDBInc.DB, affixSql);
			while (affixQuery.Step ()) {
				row = affixQuery.GetOneData ();
				string affixName = row ["B"];
				if (index == 0) {
					Viewer.PlusData[0].text = affixName;
					Viewer.PlusData[1].text = "+" + (string)buff[index];
					Viewer.PlusData[2].text = string.Empty;
					Viewer.PlusData[3].text = string.Empty;
				} else if (index == 1) {
					Viewer.PlusData[2].text = affixName;
					Viewer.PlusData[3].text = "+" + (string)buff[index];
				}
			}
		}

		// Copies the labels only after every write above, so the lock panel receives the final
		// texts.
		for (int i = 0; i < 4; i++) {
			plusBuffData[i] = Viewer.PlusData[i].text;
		}
	}

	/// <summary>
	/// Takes a sg_pet_skill row directly, so name, quality, icon and abilitydata are read from
	/// _skillInfo with no skill query. The picture collider is always disabled here.
	/// </summary>
	public void setDefaultInfo(JSONNode _skillInfo)
	{
		BoxCollider picCollider = Viewer.SkillPic.transform.GetComponent ("BoxCollider") as BoxCollider;
		picCollider.enabled = false;
		Viewer.TextT.gameObject.SetActive (true);
		Viewer.SkillName.text = _skillInfo ["name"];
		// The frame sprite name is "props_" plus the quality, e.g. "props_4".
		Viewer.SkillBg.spriteName = "props_" + (string)_skillInfo ["quality"];
		Viewer.SkillPic.spriteName = _skillInfo ["icon"];

		JSONNode row;
		string quality = _skillInfo ["quality"];
		switch (quality) {
		case "2":
			Viewer.SkillName.color = Color.white;
			break;
		case "3":
			Viewer.SkillName.color = new Color (0f, 1f, 0f, 1f);
			break;
		case "4":
			Viewer.SkillName.color = new Color (0f, 1f, 1f, 1f);
			break;
		case "5":
			Viewer.SkillName.color = new Color (1f, 0f, 1f, 1f);
			break;
		}

		// Unlike setShowView, bonus values here come from each entry's own second field. Example:
		// "7|10" gives "+10".
		string abilityData = _skillInfo ["abilitydata"];
		string[] abilities = abilityData.Split (',');
		for (int index = 0; index < abilities.Length; index++) {
			string[] ability = abilities[index].Split ('|');
			int affixId = int.Parse (ability[0]);
			string sql = "SELECT * FROM sg_affix WHERE A=" + affixId;
			SQLiteQuery q = new SQLiteQuery (_root.ConnDBInc.DB, sql);
			while (q.Step ()) {
				row = q.GetOneData ();
				string affixName = row ["B"];
				if (index == 0) {
					Viewer.PlusData[0].text = affixName;
					Viewer.PlusData[1].text = "+" + ability[1];
					Viewer.PlusData[2].text = string.Empty;
					Viewer.PlusData[3].text = string.Empty;
				} else if (index == 1) {
					Viewer.PlusData[2].text = affixName;
					Viewer.PlusData[3].text = "+" + ability[1];
				}
				// The level label is set to "1" for each matching affix row.
				Viewer.SkillLevel.text = "1";
			}
		}
	}
}
