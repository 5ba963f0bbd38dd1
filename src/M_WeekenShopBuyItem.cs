/*
 * Shows one purchasable weekend shop row. setItemInfo stores the server values, looks up the
 * item's name, icon, intro and combine_id in sg_item, and fills the view. The exchange button
 * sends a purchase with the row index and passes the item details to the shop's reward panel. The
 * icon opens hero info for the combine_id.
 */
using SimpleJSON;
using UnityEngine;

public class M_WeekenShopBuyItem:ModelBase
{
	public C_WeekenShopBuyItem Controler;
	public V_WeekenShopBuyItem Viewer;
	private string id;
	private string heroId;
	private string intro;
	private string name;
	private string icon;
	private int max;
	private string count;
	private string needCost;
	private string type;
	private string index;

	public M_WeekenShopBuyItem ()
	{
	}

	public void init ()
	{
		Viewer.ChangeBtn.onClick.Add (new EventDelegate (this, "change_onClick", new EventData (this, null)));
		Viewer.IconBtn.onClick.Add (new EventDelegate (this, "icon_on_Click", new EventData (this, null)));
	}

	/// <summary>
	/// max is parsed with int.Parse, so a non-numeric value throws before the lookup and the view
	/// update run.
	/// </summary>
	public void setItemInfo (string _id, string _needCost, string _max, string _type, string _count, string _index)
	{
		count = _count;
		id = _id;
		max = int.Parse (_max);
		needCost = _needCost;
		type = _type;
		index = _index;
		querySQL ();
		setItemView ();
	}

	/// <summary>
	/// If several rows match, the last one read wins; if none match, the fields keep their earlier
	/// values.
	/// </summary>
	private void querySQL ()
	{
		string sql = "SELECT * FROM sg_item WHERE id=?";
		SQLiteQuery qr = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		qr.Bind (id);
		int i = 0;
		while (qr.Step()) {
			icon = qr.GetString ("icon1");
			name = qr.GetString ("name");
			intro = qr.GetString ("intro");
			heroId = qr.GetString ("combine_id");
			i++;
		}
	}

	private void setItemView ()
	{
		Viewer.Name.text = name;
		Viewer.NeedCost.text = needCost;
		Viewer.Count.text = count;
		Viewer.Icon.spriteName = icon;
		refreshMax (max);
		// Resource type "4" shows the core label and icon; every other value shows diamonds.
		if (type == "4") {
			Viewer.NeedType.text = "核心：";
			Viewer.NeedTypeIcon.spriteName = "w_0310";
		} else {
			Viewer.NeedType.text = "钻石：";
			Viewer.NeedTypeIcon.spriteName = "w_0202";
		}
	}

	/// <summary>
	/// At 0 the row is greyed and the exchange collider disabled; a later non-zero value updates
	/// the text but does not re-enable it.
	/// </summary>
	public void refreshMax (int max)
	{
		Viewer.Max.text = "兑换次数:" + max;
		if (max == 0) {
			Viewer.Gray.ChangeGrey ();
			BoxCollider boxCollider = Viewer.ChangeBtn.transform.GetComponent<BoxCollider> ();
			boxCollider.enabled = false;
		}
	}

	/// <summary>
	/// Details are sent to C_WeekenShop right after the request, so the reward panel is filled
	/// before the tag 2 reply shows it.
	/// </summary>
	private void change_onClick ()
	{
		JSONNode data = new JSONClass ();
		data ["code"] = "38-8";
		data ["data"] ["type"] = "2";
		data ["data"] ["index"] = index;
		_root.NetProxyInc.send_to_socket_php (data, true);
		JSONNode paramData = new JSONClass ();
		paramData ["name"] = name;
		paramData ["count"] = count;
		paramData ["icon"] = icon;
		paramData ["intro"] = intro;
		_root.MVCManagerInc.send ("C_WeekenShop", "setRewardInfo", paramData);
	}

	private void icon_on_Click ()
	{
		Hero hero = _root.heroService.LoadSampleById (heroId);
		C_HeroInfo controller = new C_HeroInfo ();
		_root.MVCManagerInc.add_control ("C_HeroInfo", controller);
		controller.Modeler.SetInfo (hero, 2);
	}
}
