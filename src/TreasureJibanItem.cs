using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// One bond of a treasure: the hero it needs and the sg_profit row's name and intro, white when the
/// bond is active (the hero is in the lineup and every condition part holds, as HeroServiceDao
/// judges it), grey otherwise.
/// </summary>
public class TreasureJibanItem : MonoBehaviour
{
	public UISprite Icon;
	public UILabel HeroName;
	public UILabel Name;
	public UILabel Intro;

	public void init(JSONNode profit, Hero hero)
	{
		HeroServiceDao service = SceneConfig.instance()._root.heroService;
		Hero lineupHero = service.getLineupHeroBySampleId(hero.getId());
		bool active = lineupHero != null;
		if (active) {
			List<Hero> heros = service.getAllHerosPositionGreaterThanZero();
			string[] parts = ((string)profit["condition"]).Split(',');
			for (int i = 0; i < parts.Length; i++) {
				if (service.isJiBan(parts[i].Split('|'), heros, lineupHero) == 0) {
					active = false;
				}
			}
		}
		string color = active ? "[FFFFFF]" : "[9C9C9C]";
		Icon.spriteName = hero.getHeadpic();
		HeroName.text = hero.getName();
		Name.text = color + (string)profit["name"];
		Intro.text = color + (string)profit["intro"];
	}
}
