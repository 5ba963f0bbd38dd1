/*
 * A bond text row. init shows a name and the JSON "intro" text. initJibanTitle shows a hero header
 * with its bonus count and a star-based icon background.
 */
using UnityEngine;

using SimpleJSON;

public class SquadJibanTextItem : MonoBehaviour
{
	public UILabel Name;
	
	public UILabel Desc;
	
	public UISprite IconBg;
	
	public UISprite Icon;
	
	public UISprite Bg;
	
	public void init(string _name,JSONNode data){
		Name.text = _name;
		Desc.text = data["intro"];
	}
	public void initJibanTitle(Hero hero, int adds){
				Name.text = hero.getName();
				Desc.text = "加成数量：" + adds;
				Icon.spriteName = hero.getHeadpic();
				IconBg.spriteName = HeroUtil.getSquadIconBgSpriteName(hero.getStars());
	}
}
