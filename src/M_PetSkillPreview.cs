/*
 * Lists every normal skill of one pet as read-only cards. allAvaliableSkillInit reads the pet's
 * normalskill id list from sg_pet. It then clones the card template into SkillGrid once per skill
 * id that has a sg_pet_skill row, and fills each card with setDefaultInfo.
 */
using UnityEngine;
using AppDll3;
using SimpleJSON;

public class M_PetSkillPreview : ModelBase
{
	public V_PetSkillPreview Viewer;
	public C_PetSkillPreview Controler;

	public void init()
	{
		Viewer.CloseBtn.onClick.Add (new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
	}

	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control ("C_PetSkillPreview");
	}

	public void Destroy()
	{
	}

	public void allAvaliableSkillInit(string _id)
	{
		Transform itemT;
		C_PetSkillItem item;
		Transform gridT = Viewer.SkillGrid.transform;
		JSONNode row = null;
		string normalSkill = string.Empty;

		int petId;
		// An unparsable id leaves petId at 0. If no pet row matches, normalSkill stays empty.
		int.TryParse (_id, out petId);
		string sql = "SELECT * FROM sg_pet WHERE id=" + petId;
		SQLiteQuery q = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		while (q.Step ()) {
			row = q.GetOneData ();
			normalSkill = row ["normalskill"];
		}

		// An empty list splits into one empty entry, which TryParse turns into id 0. That yields a
		// card only if a skill with id 0 exists.
		string[] skillIds = normalSkill.Split (',');
		for (int i = 0; i < skillIds.Length; i++) {
			int skillId;
			int.TryParse (skillIds[i], out skillId);
			sql = "SELECT * FROM sg_pet_skill WHERE id=" + skillId;
			q = new SQLiteQuery (_root.ConnDBInc.DB, sql);
			// row keeps the last matching record. If nothing matches, no card is created.
			row = null;
			while (q.Step ()) {
				row = q.GetOneData ();
			}
			if (row == null) {
				continue;
			}

			itemT = Instantiate (Viewer.SkillItemT) as Transform;
			itemT.name = "item" + i;
			itemT.parent = gridT;
			itemT.localPosition = Vector3.zero;
			itemT.localScale = Vector3.one;

			item = new C_PetSkillItem ();
			// The card's model is parented under this object, while its view is the clone in the
			// grid.
			item.Build (itemT.gameObject, transform);
			item.Modeler.setDefaultInfo (row);
		}
	}
}
