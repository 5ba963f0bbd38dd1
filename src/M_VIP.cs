/*
 * Fills the VIP screen. init hooks the close button, then GetVipDes walks every sg_vip row in id
 * order and adds one level description row per record under the view's table. The user's vip level
 * picks which level marker is shown and which row's golds value sets the progress maximum.
 */
using SimpleJSON;
using UnityEngine;

public class M_VIP:ModelBase
{
	public V_VIP Viewer;
	public C_VIP Controler;
	private int LevelVipMax;

	public M_VIP ()
	{
	}

	public void init ()
	{
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		GetVipDes ();
	}

	public void Destroy ()
	{
	}

	public void on_close_click (EventData e)
	{
		_root.MVCManagerInc.del_control ("C_VIP");
	}

	public void GetVipDes ()
	{
		JSONNode userInfo = _root.UserInfo;
		int level = userInfo ["vip"].AsInt;
		string sql;
		SQLiteQuery qr = null;
		JSONNode oneData;
		Transform obj;
		Transform parentObj = Viewer.Table.transform;
		C_VipLevelDes controller;
		int i = 0;
		sql = "SELECT * FROM sg_vip ORDER BY id asc";
		qr = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		while (qr.Step()) {
			oneData = qr.GetOneData ();
			obj = Instantiate (Viewer.LevelItem) as Transform;
			obj.name = "item" + i;
			obj.parent = parentObj;
			obj.localPosition = Vector3.zero;
			obj.localScale = Vector3.one;
			controller = new C_VipLevelDes ();
			controller.Build (obj.gameObject, transform);
			controller.Modeler.setInfo (oneData, i);
			// The row counter stands for the level, so vip 2 takes its golds from the third row
			// read.
			if (level == i) {
				LevelVipMax = oneData ["golds"].AsInt;
			}
			i++;
		}
		Viewer.Levels [level].active = true;
		Viewer.PercentNum.text = 0 + "/" + LevelVipMax;
		Viewer.PercentGraphic.value = 0f / LevelVipMax;
	}
}
