using SimpleJSON;

public partial class BattleDecode {

	/// <summary>
	/// The cards of the round (content.reporter.cards: id, hero_id, site, magic, health, hpMax, type)
	/// become AllHero, keyed by id. Own cards still on the field from the last round are only
	/// updated; the others are added, the story's new own cards after the map has rolled.
	/// </summary>
	public virtual void create_card () {
		AllHero = new JSONClass();
		foreach(JSONNode card in InputJson["content"]["reporter"]["cards"].Childs) {
			AllHero[card["id"].Value] = card;
		}
		if(InputJson["content"]["reporter"]["type"].Value == "elitecopy") {
			elite_relive_card();
		}
		set_orheros();
		bool storyCard = is_story_add_newcard();
		StopMoveCard = stop_all_animation();
		foreach(JSONNode card in AllHero.Childs) {
			string type = dts_card_type(card);
			string str;
			if(type == "own" && _parent.get_card(type, card["site"].AsInt) != null) {
				str = "get own "+(string)card["site"]+"; \n";
			} else {
				str = "add; \n";
				str += "set type "+type+"; \n";
				str += "set location "+(string)card["site"]+"; \n";
				str += "set head "+clean(db_get("sg_hero","zhanjiangpic","id = "+(string)card["hero_id"]))+"; \n";
				str += "set name \""+get_card_name(card)+"\"; \n";
			}
			str += "set power "+card["magic"].Value+"; \n";
			str += "set blood "+(card["health"].AsFloat/card["hpMax"].AsFloat)+"; \n\n";
			if(storyCard && type == "own" && str.StartsWith("add")) {
				StoryNewAddtionCard += str;
			} else {
				DTSstr += str;
			}
		}
	}
}
