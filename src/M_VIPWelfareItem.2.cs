/*
 * Shows one VIP welfare reward cell. init stores the type and id and resolves the name, stars,
 * description and icon through setItemInfo, then fills the labels and sprites. A click opens a
 * prop tips window with those details.
 */
using SimpleJSON;
using UnityEngine;

public class M_VIPWelfareItem:ModelBase
{
	public C_VIPWelfareItem Controler;
	public V_VIPWelfareItem Viewer;
	private string type;
	private string id;
	private string name;
	private int count;
	private int stars;
	private string iconBorder;
	private string instruction;
	private string icon;

	public M_VIPWelfareItem ()
	{
	}

	public void init (string _type, string _id, string _count)
	{
		type = _type;
		id = _id;
		Viewer.iconBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, null)));
		// This must run before the view is filled, because it sets the name, icon and iconBorder
		// fields read just below.
		setItemInfo ();
		Viewer.name.text = name;
		Viewer.count.text = _count + "";
		Viewer.icon.spriteName = icon;
		Viewer.iconBorder.spriteName = iconBorder;
	}

	private void on_click ()
	{
		JSONNode data = new JSONClass ();
		data ["id"] = id;
		data ["stars"] = stars.ToString ();
		data ["icon1"] = icon;
		data ["intro"] = instruction;
		data ["name"] = name;
		C_PropItemTips controller = new C_PropItemTips ();
		_root.MVCManagerInc.add_control ("C_PropItemTips", controller);
		controller.Modeler.setInfo (data);
	}

	private void setItemInfo ()
	{
		// resource uses fixed text and atlas 0, hero reads sg_hero and uses atlas 1, and item
		// reads sg_item and uses atlas 0. Any other type leaves the fields unset and stars at 0.
		switch (type) {
		case "resource":
			name = "金币";
			stars = 2;
			instruction = "多种途径获得，强化时需要消耗金币";
			icon = "yinbi_xiao";
			Viewer.icon.atlas = Viewer.IconAtlas [0];
			break;
		case "hero":
			string sql = "SELECT * FROM sg_hero WHERE id=?";
			SQLiteQuery qr = new SQLiteQuery (_root.ConnDBInc.DB, sql);
			qr.Bind (id);
			int i = 0;
			while (qr.Step()) {
				stars = int.Parse (qr.GetString ("stars"));
				// Heroes below 3 stars are shown as 2 stars, so a 1-star hero gets the 2-star text
				// colour and border.
				if (stars < 3) {
					stars = 2;
				}
				instruction = qr.GetString ("intro");
				icon = qr.GetString ("headpic");
				name = _root.getTextColorByStars (stars) + qr.GetString ("name");
				Viewer.icon.atlas = Viewer.IconAtlas [1];
				i++;
			}
			break;
		case "item":
			string sql1 = "SELECT * FROM sg_item WHERE id=?";
			SQLiteQuery qr1 = new SQLiteQuery (_root.ConnDBInc.DB, sql1);
			qr1.Bind (id);
			int j = 0;
			while (qr1.Step()) {
				stars = qr1.GetInteger ("stars");
				name = _root.getTextColorByStars (stars) + qr1.GetString ("name");
				instruction = qr1.GetString ("intro");
				icon = qr1.GetString ("icon1");
				Viewer.icon.atlas = Viewer.IconAtlas [0];
				j++;
			}
			break;
		}
		// The border sprite follows the stars; for example, 4 stars gives props_4, and an
		// unmatched type gives props_0.
		iconBorder = "props_" + stars;
	}
}
