/*
 * Shows one display-only weekend shop cell. setItemInfo looks up the item's icon, name and
 * combine_id in sg_item and fills the view. Clicking the icon opens hero info for that combine_id.
 */
using SimpleJSON;
using UnityEngine;

public class M_WeekenShopItem:ModelBase
{
	public C_WeekenShopItem Controler;
	public V_WeekenShopItem Viewer;
	private string heroId;
	private string name;
	private string icon;
	private string count;

	public M_WeekenShopItem ()
	{
	}

	public void init ()
	{
		Viewer.IconBtn.onClick.Add (new EventDelegate (this, "icon_on_click", new EventData (this, null)));
	}

	public void setItemInfo (string _id, string _count)
	{
		count = _count;
		string sql = "SELECT * FROM sg_item WHERE id=?";
		SQLiteQuery qr = new SQLiteQuery (_root.ConnDBInc.DB, sql);
		qr.Bind (_id);
		int i = 0;
		// The last matching row wins, and its combine_id becomes the hero id used by
		// icon_on_click.
		while (qr.Step()) {
			icon = qr.GetString ("icon1");
			name = qr.GetString ("name");
			heroId = qr.GetString ("combine_id");
			i++;
		}
		setItemView ();
	}

	private void setItemView ()
	{
		Viewer.Name.text = name;
		Viewer.Count.text = count;
		Viewer.Icon.spriteName = icon;
	}

	public void Destroy ()
	{		
	}

	private void icon_on_click ()
	{
		C_HeroInfo controller = new C_HeroInfo ();
		_root.MVCManagerInc.add_control ("C_HeroInfo", controller);
		Hero hero = _root.heroService.LoadSampleById (heroId);
		controller.Modeler.SetInfo (hero, 2);
	}
}
