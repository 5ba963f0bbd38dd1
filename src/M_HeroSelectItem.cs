/*
 * Fills a selectable hero row and routes checkbox changes by the mType given to setInfo. Tag 1
 * messages C_RefineChoose with index and value. Tag 2 forwards the back id to the hero
 * strengthen-choice model, with a limit of five. Tag 3 forwards it to the generals-sell model.
 * init wires the checkbox, and setInfo supplies the heroInfo and markTag that change relies on.
 */
using UnityEngine;
using SimpleJSON;

public class M_HeroSelectItem : ModelBase {
	
	public V_HeroSelectItem Viewer;
	
	public C_HeroSelectItem Controler;
	
	
	int index;
	
	int markTag;
	
	Hero heroInfo;
	
	
	public void init ()
	{
		EventDelegate.Set(Viewer.Check.onChange, change);
	}
	
	
	public void setInfo (Hero hero, int mIndex, int mType)
	{
		index = mIndex;
		
		markTag = mType;
		
		// With a null hero the display block is skipped and heroInfo keeps its earlier value.
		if (hero != null) {
			heroInfo = hero;
			
			int stars = hero.getStars();
			
			Viewer.Name.text = _root.getTextColorByStars(stars) + hero.getName();
			Viewer.Level.text = "Lv." + hero.getStrengthlevel();
			Viewer.Quality.text = hero.getQuality().ToString();
			
			Viewer.Nation.spriteName = HeroUtil.getNationSpriteName(heroInfo.getNation(), heroInfo.getStars());
			
			Viewer.Icon.spriteName = hero.getHeroIcon();
			Viewer.IconBg.color = HeroUtil.bgColor(stars);
			
			// Star objects from index stars upward are hidden; with 3 stars and 5 objects, indices
			// 3 and 4 are hidden. Lower ones are not reactivated here.
			for (int i = stars; i < Viewer.StarObjs.Length; i ++) {
				Viewer.StarObjs[i].SetActive(false);
			}
		}
		
		if (markTag == 1) {
			Viewer.Price.gameObject.SetActive(false);
		} else if (markTag == 2) {
			Viewer.coinObj.gameObject.SetActive(false);
			Viewer.expObj.gameObject.SetActive(true);
            Viewer.Price.text = (heroInfo.getSellexp() + heroInfo.getStrengthexp()).ToString();
		} else if (markTag == 3) {
			Viewer.expObj.gameObject.SetActive(false);
			Viewer.coinObj.gameObject.SetActive(true);
			Viewer.Price.text = heroInfo.getSellcopper().ToString();
		}
	}
	
	
	public void setValue (bool mValue)
	{
		Viewer.Check.value = mValue;
	}
	
	
	public void setValueByStar (bool[] boos)
	{
		bool bb = false;
		// Reads four flags, where boos[i] matches heroes with i+1 stars, so the array needs at
		// least four entries.
		for (int i = 0; i < 4; i ++) {
			if (boos[i] && i + 1 == heroInfo.getStars()) {
				bb = true;
			}
		}
		
		setValue(bb);
	}
	
	
	public void change()
	{
		if (markTag == 1) {
			JSONNode az = new JSONClass();
            az["index"] = index.ToString();
            az["value"] = Viewer.Check.value.ToString();
            _root.MVCManagerInc.send("C_RefineChoose", "onSelectChange", az);
		} else if (markTag == 2) {
			// Once five heroes are chosen, a new check is undone and a tip is shown instead of
			// updating the model.
			int sum = (_root.MVCManagerInc.get_model("herostrenthchoose") as M_StrengthChoose).getSelectNum();
			if ( 5 <= sum && Viewer.Check.value== true){
				Viewer.Check.value= false;
				SceneConfig.instance().show_systemTips("选择数量已达上限");
         		return;
			}
			(_root.MVCManagerInc.get_model("herostrenthchoose") as M_StrengthChoose).onSelectChange(heroInfo.getBackId(), Viewer.Check.value);
		} else if (markTag == 3) {
			(_root.MVCManagerInc.get_model("C_GeneralsSell") as M_GeneralsSell).onSelectChange(heroInfo.getBackId(), Viewer.Check.value);
		}
	}
}
