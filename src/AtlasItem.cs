/*
 * Shows one collectable entry as an icon, a star background and a coloured name, and opens a
 * detail window for it when clicked. init must run before setInfo, because setInfo reads the
 * cached root to colour the name; M_AtlasItemList calls them in that order for each cloned item.
 */
using UnityEngine;

public class AtlasItem : MonoBehaviour
{
	public UISprite Icon;

	public UIAtlas[] IconAtlas;

	public UISprite IconBg;

	public UILabel Name;

	public MVCEventTrigger IconBtn;

	private MainCore _root;

	/// <summary>
	/// Set by setInfo and read by on_click to choose which window to open and what to load.
	/// </summary>
	private string type;

	private string id;

	public AtlasItem()
	{
	}

	public void init()
	{
		this.IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, null)));
		this._root = SceneConfig.instance()._root;
	}

	/// <summary>
	/// Picks the icon atlas by type: hero uses slot 0, equip slot 1 and treasure slot 2, while any
	/// other type keeps the atlas already set. stars must parse as an int, so "4" gives the
	/// background sprite props_4.
	/// </summary>
	public void setInfo(ItemInfo itemInfo)
	{
		this.type = itemInfo.type;
		this.id = itemInfo.id;
		string stars = itemInfo.stars;
		string str = this.type;
		switch (str)
		{
		case "hero":
			this.Icon.atlas = this.IconAtlas[0];
			break;
		case "equip":
			this.Icon.atlas = this.IconAtlas[1];
			break;
		case "treasure":
			this.Icon.atlas = this.IconAtlas[2];
			break;
		}
		this.Icon.spriteName = itemInfo.headPic;
		this.Name.text = string.Concat(this._root.getTextColorByStars(int.Parse(stars)), itemInfo.name);
		this.IconBg.spriteName = string.Concat("props_", stars);
		// Unowned entries are drawn greyed and made unclickable.
		if (!itemInfo.isHas)
		{
			this.changeGray(itemInfo.name);
		}
	}

	/// <summary>
	/// Each branch builds a controller, registers it with the MVC manager and passes the loaded
	/// data to its model. Equipment with a suit id above 0 opens the suit view instead, which is
	/// still registered as C_EquipInfo.
	/// </summary>
	private void on_click()
	{
		switch (this.type)
		{
		case "hero":
		{
			C_HeroInfo c_HeroInfo = new C_HeroInfo();
			this._root.MVCManagerInc.add_control("C_HeroInfo", c_HeroInfo);
			Hero hero = this._root.heroService.LoadSampleById(this.id);
			c_HeroInfo.Modeler.SetInfo(hero, MainCore.WINDOW_CONTROLLER_TYPE.INFO_DISPLAY);
			break;
		}
		case "equip":
		{
			Goods goods = this._root.BagDataInc.LoadSampleById(this.id);
			if (0 >= goods.getSuit_id())
			{
				C_EquipInfo c_EquipInfo = new C_EquipInfo();
				this._root.MVCManagerInc.add_control("C_EquipInfo", c_EquipInfo);
				c_EquipInfo.Modeler.SetInfo(goods, MainCore.WINDOW_CONTROLLER_TYPE.INFO_DISPLAY_EQUIP);
				break;
			}
			C_SuitEquipInfo c_SuitEquipInfo = new C_SuitEquipInfo();
			this._root.MVCManagerInc.add_control("C_EquipInfo", c_SuitEquipInfo);
			c_SuitEquipInfo.Modeler.SetInfo(goods, MainCore.WINDOW_CONTROLLER_TYPE.INFO_DISPLAY_EQUIP);
			break;
		}
		case "treasure":
		{
			Goods goods1 = this._root.BagDataInc.LoadSampleById(this.id);
			C_TreasureInfo c_TreasureInfo = new C_TreasureInfo();
			this._root.MVCManagerInc.add_control("C_TreasureInfo", c_TreasureInfo);
			c_TreasureInfo.Modeler.SetInfo(goods1, MainCore.WINDOW_CONTROLLER_TYPE.INFO_DISPLAY_TREASURE);
			break;
		}
		}
	}

	/// <summary>
	/// Tints the icon, switches to the props_2 background, writes the name without the star colour
	/// prefix and disables the button collider so clicks do nothing.
	/// </summary>
	private void changeGray(string name)
	{
		this.Icon.color = Color.blue;
		this.IconBg.spriteName = "props_2";
		this.Name.text = name;
		this.IconBtn.GetComponent<BoxCollider>().enabled = false;
	}
}
