/*
 * Fills the item tip popup from one of three sources: a JSON item row, whose type is looked up
 * again in sg_item to choose the icon atlas; a bag Goods object; or loose gift values. Closing
 * removes the C_PropItemTips control.
 */
using UnityEngine;

using SimpleJSON;

public class M_PropItemTips : ModelBase {

	public V_PropItemTips Viewer;	
	public C_PropItemTips Controler;
	
	public M_PropItemTips()
	{
	}
	
	public void init()
	{
		// The close button is optional on the view.
		if(Viewer.CloseBtn != null) {
			Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this)));
		}		
	}
	
	public void on_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_PropItemTips");
	}
	
	public void setInfo(JSONNode info)
	{
		string id = info["id"];
		string sql = "SELECT * FROM sg_item WHERE id=?";
		SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		query.Bind(id);
		int num = 0;
        while(query.Step())
        {
			int mType = query.GetInteger("type");
			// Types 5 and 1 share atlas 1; if no row matches, the atlas stays as it was.
			if(mType == 5){
				Viewer.Icon.atlas = Viewer.Atlas[1];
			}else if(mType == 1){
				Viewer.Icon.atlas = Viewer.Atlas[1];
			}else if(mType == 7){
				Viewer.Icon.atlas = Viewer.Atlas[3];
			}else if(mType == 12){
				Viewer.Icon.atlas = Viewer.Atlas[2];
			} else{
				Viewer.Icon.atlas = Viewer.Atlas[0];
			}
			num++;
        }
		// Text and sprites come from the passed info, not from the queried row.
		int stars = info["stars"].AsInt;
		Viewer.Icon.spriteName = info["icon1"];
		Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
		Viewer.Name.text = _root.getTextColorByStars(stars) + info["name"];		
		Viewer.Intro.text = info["intro"];
	}
	/// <summary>
	/// Leaves the icon atlas untouched, so it uses whatever atlas the view already has.
	/// </summary>
	public void setGoodInfo(Goods good)
	{
		int stars = good.getStars();
		Viewer.Icon.spriteName = good.getSmallIcon();
		Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
		Viewer.Name.text = _root.getTextColorByStars(stars) + good.getName();		
		Viewer.Intro.text = good.getIntro();
		Viewer.Num.text = "数量：" + good.getCount();
	}
	
	public void setGiftInfo(int stars, string name, string icon, string intro, string count, int itemType)
	{
		// Only item types 1, 5 and 14 switch to atlas 0; other types keep the current atlas.
		if(itemType == 1 || itemType == 5 || itemType == 14){
			Viewer.Icon.atlas = Viewer.Atlas[0];
		}
		Viewer.Icon.spriteName = icon;
		Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
		Viewer.Name.text = _root.getTextColorByStars(stars) + name;
		Viewer.Intro.text = intro;
		Viewer.Num.text = "数量：" + count;
	}
} // M_PropItemTips
