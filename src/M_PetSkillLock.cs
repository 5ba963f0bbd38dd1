/*
 * Runs the skill lock/unlock panel. M_PetSkillItem calls setSkillInfo, which fills the panel and
 * stores the opposite of the current lock state as the action to request. Pressing LockBtn reads
 * the current pet id from the PetMain object, sends request 26-10 and then request 26-1. The 26-10
 * reply shows a tip, refreshes the purse and PetMain's top bar, and removes this panel. init
 * subscribes to both 26-10 events, and Destroy unsubscribes the same pair.
 */
using UnityEngine;
using AppDll3;
using SimpleJSON;

public class M_PetSkillLock : ModelBase
{
	public V_PetSkillLock Viewer;
	public C_PetSkillLock Controler;

	int userPetId;
	int petSkillId;
	int lockState;

	public void init()
	{
		Viewer.CloseBtn.onClick.Add (new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
		Viewer.CancelBtn.onClick.Add (new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
		Viewer.LockBtn.onClick.Add (new EventDelegate(this, "on_LockBtn_click", new EventData(this, null)));
		EventCenter.instance ().asyn_add (this, "Php_26_10");
		EventCenter.instance ().asyn_add (this, "Php_26_10_error");
	}

	//	技能加锁/解锁请求
	public void aboutLockRequest()
	{
		JSONNode request = new JSONClass ();
		request ["code"] = "26-10";
		request ["data"] = new JSONClass ();
		request ["data"] ["user_pet_id"].AsInt = userPetId;
		request ["data"] ["pet_skill_id"].AsInt = petSkillId;
		request ["data"] ["action"].AsInt = lockState;
		_root.NetProxyInc.send_to_socket_php (request, true);
	}

	public void Destroy()
	{
		EventCenter.instance ().remove (this, "Php_26_10");
		EventCenter.instance ().remove (this, "Php_26_10_error");
	}

	public void Php_26_10(EventData e)
	{
		// lockState here is the action that was requested, not the old state, so 0 reports an
		// unlock.
		if (lockState == 0) {
			SceneConfig.instance ().show_systemTips ("解锁成功");
		} else if (lockState == 1) {
			SceneConfig.instance ().show_systemTips ("锁定成功");
		}
		// Expects the reply data to be a JSON object holding content.purse.
		JSONNode purse = (e.Data as JSONNode) ["content"] ["purse"];
		_root.RefreshPurse (purse);
		// Needs an active GameObject named "PetMain" that carries M_PetMain.
		GameObject.Find ("PetMain").GetComponent<M_PetMain> ().setTopInfo ();
		_root.MVCManagerInc.del_control ("C_PetSkillLock");
	}

	public void Php_26_10_error(EventData e)
	{
	}

	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control ("C_PetSkillLock");
	}

	public void on_LockBtn_click(EventData e)
	{
		// The pet id is read before the request is built, because aboutLockRequest sends
		// userPetId.
		userPetId = GameObject.Find ("PetMain").GetComponent<M_PetMain> ().getCurrentBackPetId ();
		aboutLockRequest ();
		petInfoRequest ();
	}

	public void setSkillInfo(JSONNode _skillInfo, string[] _buffData, int _lockState, Color _color, string _level)
	{
		// Inverts the state. A currently unlocked skill (0) gets the lock label and action 1, and
		// a locked one (1) gets the unlock label and action 0. Other values leave the label and
		// lockState as they were.
		if (_lockState == 0) {
			Viewer.LockOrUnlock.text = "锁 定";
			lockState = 1;
		} else if (_lockState == 1) {
			Viewer.LockOrUnlock.text = "解 锁";
			lockState = 0;
		}
		Viewer.SkillBg.color = _color;
		Viewer.SkillName.color = _color;

		JSONNode row;
		int skillId = _skillInfo ["petskill_id"].AsInt;
		petSkillId = skillId;
		string sql = "SELECT * FROM sg_pet_skill WHERE id=" + skillId;
		SQLiteQuery q = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		while (q.Step ()) {
			row = q.GetOneData ();
			Viewer.SkillName.text = row ["name"];
			Viewer.SkillPic.spriteName = row ["icon"];
		}

		Viewer.SkillLevel.text = _level;
		Viewer.SkillDesLevel.text = "lv." + _level;

		string secondBuff = _buffData[2];
		// An empty third entry means the skill has no second bonus, so the third description row
		// is hidden.
		if (secondBuff == string.Empty) {
			Viewer.DesThreeT.gameObject.SetActive (false);
		} else {
			Viewer.DesThreeT.gameObject.SetActive (true);
		}
		for (int i = 0; i < 4; i++) {
			Viewer.Des[i].text = _buffData[i];
		}
		// Appends a colon to the two bonus-name labels, e.g. "Atk" becomes "Atk:".
		Viewer.Des[0].text += ":";
		Viewer.Des[2].text += ":";
	}

	//	刷新宠物信息
	public void petInfoRequest()
	{
		JSONNode request = new JSONClass ();
		request ["code"] = "26-1";
		request ["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php (request, true);
	}
}
