/*
 * Item in the preview list: init gets the core object and wires the icon, setInfo reads the item's
 * name, icon and linked hero id from the local SQLite table, and a click on the icon opens a hero
 * info window for that hero. init must run before setInfo, because _root is set there.
 */
using UnityEngine;

public class MysticalPeoplePreviewdItem : MonoBehaviour {
	private MainCore _root;
	public UILabel Name;
	public UISprite Icon;
	public MVCEventTrigger IconBtn;
	private string _heroId;

	public void init(){
		_root = SceneConfig.instance()._root;
		IconBtn.onClick.Add (new EventDelegate(this, "icon_on_click", new EventData(this)));
	}

	public void setInfo(string id){
		string sql = "SELECT * FROM sg_item WHERE id=?";
		SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		query.Bind(id);
		string _name = string.Empty;
		string _icon = string.Empty;
		// If several rows match, the last one wins. If none match, name and icon stay empty and
		// _heroId keeps its earlier value.
		while (query.Step()) {
			_name = query.GetString("name");
			_icon = query.GetString("icon1");
			_heroId = query.GetString("combine_id");
		}
		Name.text = _name;
		Icon.spriteName = _icon;
	}

	void icon_on_click(){
		C_HeroInfo heroInfo = new C_HeroInfo ();
		_root.MVCManagerInc.add_control ("C_HeroInfo", heroInfo);
		Hero hero = _root.heroService.LoadSampleById(_heroId);
		heroInfo.Modeler.SetInfo (hero, 3);
	}
}
