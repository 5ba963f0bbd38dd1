/*
 * Turns a JSON battle report into a line-based animation script accumulated in DTSstr, looking up
 * art, sounds and skill settings in a SQLite database through db_get. init parses the report and
 * stores the connection; run then resets the talent stack and, when the report's code is 0, emits
 * the map, setup, opening, round and result sections in that fixed order. Each action of each
 * round goes through battle_one_attack, whose attack, defend, buff and parry helpers fill separate
 * string buffers that it then flushes in a fixed visual order. Card state in AllHero (magic,
 * health) is changed as the script is built, so later blood bars, power values and deaths reflect
 * every earlier action.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
public partial class BattleDecode {
    
	/// <summary>
	/// Owning battle object; its AllHero, get_card_json, clear_own and _root are used by the elite
	/// and skill_middle paths, so it must be set before those run.
	/// </summary>
	public M_Battle _parent;
	public JSONNode InputJson; 
	public ConnDB ConnDBInc;
	/// <summary>
	/// The script being built; every emitted statement ends in ";\n" and it starts with a short
	/// wait.
	/// </summary>
	public string DTSstr = "wait 0.1;\n";
	/// <summary>
	/// Point id spliced into sg_point lookups; must be set before run for copy and story battles,
	/// since add_map and is_story_add_newcard query with it.
	/// </summary>
	public string Point;
	public bool IsStory=false;
	public BattleStoryDecode StoryDecodeInc;
	/// <summary>
	/// 1-based index into the story army list in is_story_add_newcard; at 0 the lookup would use
	/// index -1.
	/// </summary>
	public int NowRound = 0;
	
	public string LastOwnCardName;
	public JSONNode AllHero;
	/// <summary>
	/// Set by add_map for the one activity copy it checks; later adds money tree round, hurt and
	/// removal lines.
	/// </summary>
	private bool IsMoneyTree = false;
	/// <summary>
	/// DropHeroCountTotal is the length of dropheroids; count_die plays the drop effect for at most
	/// that many enemy deaths, counting them in DropHeroCount.
	/// </summary>
	public int DropHeroCountTotal = 0;
	public int DropHeroCount = 0;
	/// <summary>
	/// Seconds to wait for the attacker's animation; attack sets it to the chosen animation time
	/// minus 0.1, less 0.15 more when a power effect plays.
	/// </summary>
	public float CardAnimationWait = 0.6f;
	/// <summary>
	/// These buffers collect one attack's pieces while attack, defend, buff_effect and be_parry
	/// run; battle_one_attack flushes them in a fixed order and clear_attack_addtion empties them.
	/// </summary>
	public string ParryAddtion = string.Empty;
	public string ParrySkillAddtion = string.Empty;
	public string BeParryedAddtion = string.Empty;
	public string BeParryedSkillAddtion = string.Empty;
	public string OwnSkillAddtion = string.Empty;
	public string SkillAddtion = string.Empty;
	public string DefendAddtion = string.Empty;
	public string MoveBackAddtion = string.Empty;
	public string TalentBackAddting = string.Empty;
	public string DefendTalentBackAddting = string.Empty;
	public string BuffAddting = string.Empty;
	public string DefinedHpDropAddtion = string.Empty;
	/// <summary>
	/// Wait after the attack effects; 0.3 by default, 0.8 for type 2 skills, and raised to at least
	/// 0.2 by the far branch of skill.
	/// </summary>
	public float SkillAddtionTime = 0.3f;
	/// <summary>
	/// roll_map appends StoryNewAddtionCard and StopMoveCard to the script; a null value appends
	/// nothing.
	/// </summary>
	public string StoryNewAddtionCard;
	public string StopMoveCard;
	/// <summary>
	/// Longest multi-hit blood delay of the current attack, raised by drop_blood and waited on
	/// before blood bars are refreshed.
	/// </summary>
	public float DropBloodAddtionTime = 0;
	
	/// <summary>
	/// Animation lengths in seconds; attack and count_die derive waits from them, e.g. fight1 gives
	/// 0.525 - 0.1 = 0.425.
	/// </summary>
	private float AniTime_big_fight = 0.6f;
	private float AniTime_fight1 = 0.525f;
	private float AniTime_fight2 = 0.225f;
	private float AniTime_idle = 0.967f;
	private float AniTime_show_card = 0.183f;
	private float AniTime_unattack= 0.2f;
	private float AniTime_die = 0.2f;
	/// <summary>
	/// Sequence of the following round (or of the current one in the last round); count_die keeps a
	/// card at zero health alive if its key appears here.
	/// </summary>
	public JSONNode NextLiveSequence;
	/// <summary>
	/// Counter written into a log line before each attack, so script output can be matched to
	/// actions.
	/// </summary>
	public int Logline=0;
	/// <summary>
	/// Save stack for the attack buffers while a talent's nested actions are decoded;
	/// push_all_string_value adds 13 entries and pop_all_string_value removes them in reverse.
	/// </summary>
	public List<string> TalentStack;
	
	public BattleDecode () {
		
	}
	
	public virtual void init (string _inputString, ConnDB _conn) { 
		// init must precede run, since every later step reads InputJson and queries through
		// ConnDBInc.
		InputJson = JSONNode.Parse(_inputString); 
		ConnDBInc = _conn;
	}
	
	public virtual void run () {
		// Recreated on each run so a previous run cannot leave saved buffers behind.
		TalentStack = new List<string>();
		check_code();
	}
	
	public virtual void check_code () {
		// A nonzero code skips all script building and only calls error, so DTSstr keeps just its
		// initial wait.
		if (InputJson["code"].AsInt == 0) {
			// The order matters: the map and init lines must come before cards are created and
			// before any round; AllHero must be filled before battle_procedures, which looks up
			// every owner and target in it.
			add_map();
			init_fight();
			create_card();
			roll_map();
			round_text();
			battle_procedures();
			show_fight_result();
		} else {
			error((string)InputJson["code"]);
		}
	}
	
	public virtual void add_map()
	{
		DTSstr+="button show_speed;\n";
		DTSstr+="button hide_skip;\n";
		// The activity copy type also contains "copy", so this battle gets both the money tree
		// panel and the point-based map below.
		if(InputJson["content"]["reporter"]["type"].Value=="activitycopy" && InputJson["content"]["reporter"]["activitycopy_id"].Value=="300001")
		{
			IsMoneyTree = true;
			DTSstr+="//-摇钱树面板----------------\n";
			DTSstr+="money_tree add;\n";
		}
		if(InputJson["content"]["reporter"]["type"].Value.IndexOf("copy")!=-1)
		{
			// Map and music are added only for the first round of a multi-round copy; later rounds
			// reuse the existing map and music.
			if(InputJson["content"]["fightdata"]["round"].AsInt==1)
			{
				DTSstr+="//-增加地图----------------\n";
				// The map image name comes from the point's row with the file extension stripped
				// by clean, e.g. "bg_01.png" becomes "bg_01".
				DTSstr+="map add \""+clean(db_get("sg_point","anotherimg"," id = "+Point))+"\";\n";
				DTSstr+="map num "+(string)InputJson["content"]["fightdata"]["rounds"]+";\n";
				DTSstr+="map run;\n\n\n";
				DTSstr+="//-增加音乐----------------\n";
				DTSstr+="music add \""+clean(db_get("sg_point","music"," id = "+Point))+"\";\n";
				DTSstr += "music play ;\n";
			}
		}
		else if(InputJson["content"]["reporter"]["type"].Value=="arena")
		{
			DTSstr += "//-增加地图----------------\n";
			DTSstr += "map add \"aa_02\";\n";
			DTSstr += "map num 1;\n";
			DTSstr += "map run;\n\n\n";
			DTSstr += "//-增加音乐----------------\n";
			DTSstr += "music add bgm_battle_boss;\n";
			DTSstr += "music play ;\n";
		}
		else
		{
			DTSstr += "//-增加地图----------------\n";
			DTSstr += "map add \"aa_06\";\n";
			DTSstr += "map num 1;\n";
			DTSstr += "map run;\n\n\n";
			DTSstr += "//-增加音乐----------------\n";
			DTSstr += "music add bgm_battle_boss;\n";
			DTSstr += "music play ;\n";
		}
		DTSstr+="wait 0.2 ;\n";
	}
	
	public virtual void init_fight () {
		DTSstr+="//-初始化战斗----------------\n";
		DTSstr+="init;\n\n\n";
	}
	
	public virtual void roll_map () {
		DTSstr+="//-滚动地图----------------\n";
		DTSstr+="map dtime 0.8;\n";
		DTSstr+="map tween;\n";
		// StoryNewAddtionCard ends up holding StopMoveCard's value after this method.
		DTSstr+=StopMoveCard;
		DTSstr += StoryNewAddtionCard;
		DTSstr += "wait 0.3;\n";
		StoryNewAddtionCard = String.Empty;
		StoryNewAddtionCard = StopMoveCard;
		DTSstr += "button show_skip;\n";
	}
	
	public virtual void round_text () {
		// Story start text goes in before the start-of-fight effect so it plays first.
		story_at_start();
		DTSstr += "fx add fx_start_fight;\n";
		DTSstr += "fx location_postion 0 0 0;\n";
		DTSstr += "fx dtime 1;\n";
		DTSstr += "fx run;\n";
		DTSstr += "wait 0.8;\n\n\n";
	}
	
	public virtual void show_fight_result () {
		DTSstr+="skip_fight_end;\n";
		DTSstr+="\ntop_banner round 0;\n\n";
		if(IsMoneyTree) {
			DTSstr+="//-摇钱树面板----------------\n";
			DTSstr+="money_tree delete_self;\n";
		}
		story_at_win();
		// A win with round below rounds (e.g. round 1 of 3) clears own buffs and moves to the next
		// round; only a win on the last round shows the win screen, and any loss shows the lose
		// screen.
		if(InputJson["content"]["fightdata"]["result"].AsBool){
			if(InputJson["content"]["fightdata"]["round"].AsInt<InputJson["content"]["fightdata"]["rounds"].AsInt) {
				DTSstr+=remove_buff_all();
				DTSstr+="nextround;\n";
			} else {
				DTSstr+="button hide_speed;\n";
				DTSstr+="button hide_skip;\n";
				DTSstr+="show win;\n";
			}
		} else {
			DTSstr += "button hide_speed;\n";
			DTSstr+="button hide_skip;\n";
			DTSstr+="show lose;\n";
		}
		
	}
	
	/// <summary>
	/// Builds one get plus buff_clear pair per own card, with enemies skipped; the empty quoted
	/// list clears all of them.
	/// </summary>
	public virtual string remove_buff_all () {
		string rStr = string.Empty;
		foreach(JSONNode kItem in AllHero.Childs) {
			if(dts_card_type(kItem) == "own") {
				rStr += "get "+dts_card_type(kItem)+" "+(string)kItem["site"]+"; \n";
				rStr += "set buff_clear \"\"; \n";
			}
		}
		return rStr;
	}
	
	/// <summary>
	/// The first call stores this battle's whole AllHero on the parent; later calls overwrite only
	/// own cards by id and pass their ids to clear_own as a comma list with a trailing comma, e.g.
	/// "11,12,".
	/// </summary>
	public virtual void set_orheros () {
		if(_parent.AllHero == null) {
			_parent.AllHero = AllHero;
		} else {
			string tempstr = string.Empty;
			foreach(JSONNode kItem in AllHero.Childs) {
				if(dts_card_type(kItem) == "own") {
					tempstr+=kItem["id"].Value+",";
					_parent.AllHero[kItem["id"].Value] = kItem;
				}
			}
			_parent.clear_own(tempstr);
		}
	}
	
	public virtual void show_elite_panel () {
		DTSstr+="button hide_skip;\n";
		// Cards with negative health are the ones count_die or a prior round removed; each is
		// rebuilt at full blood with its stored magic.
		foreach(JSONNode kItem in _parent.AllHero.Childs) {
			if(kItem["health"].AsFloat<0) {
				// Deletes the effect elite_relive_card named "own" plus site for that card before
				// the card is added back.
				DTSstr+="fx delete own"+(string)kItem["site"]+"; \n";
				string head = clean(db_get("sg_hero","zhanjiangpic","id = "+(string)kItem["hero_id"]));
				DTSstr+="add; \n";
				DTSstr+="set type "+dts_card_type(kItem)+"; \n";
				DTSstr+="set location "+(string)kItem["site"]+"; \n";
				DTSstr+="set head "+head+"; \n";
				DTSstr+="set power "+kItem["magic"].Value+"; \n";
				DTSstr+="set blood 1.0; \n";
				DTSstr+="set name \""+get_card_name(kItem)+"\"; \n";
				DTSstr+="\n";
				
			}
		}
		DTSstr+="elite panel;\n";
		DTSstr+="elite init_finish;\n";
		DTSstr+="button show_skip;\n";
	}
	
	public virtual void elite_pre_create_enemy_card () {
		// Adds the next defenders at full blood, then resets each surviving own card to power 4
		// and full blood in idle.
		JSONNode enemyCards = InputJson["content"]["reporter"]["nextdefenders"];
		foreach(JSONNode nextCard in enemyCards.Childs) {
			string rstr = clean(db_get("sg_hero","zhanjiangpic","id = "+(string)nextCard["hero_id"]));
			DTSstr+="add; \n";
			DTSstr+="set type "+dts_card_type(nextCard)+"; \n";
			DTSstr+="set location "+(string)nextCard["site"]+"; \n";
			DTSstr+="set head "+rstr+"; \n";
			DTSstr+="set power "+nextCard["magic"].Value+"; \n";
			DTSstr+="set blood 1.0; \n";
			DTSstr+="set name \""+get_card_name(nextCard)+"\"; \n";
			DTSstr+="\n";
		}
		foreach(JSONNode kItem in AllHero.Childs) {
			if(dts_card_type(kItem) == "own" && kItem["health"].AsFloat>0) {
				DTSstr+="get "+dts_card_type(kItem)+" "+(string)kItem["site"]+"; \n";
				DTSstr+="set power 4; \n";
				DTSstr+="set blood 1.0; \n";
				DTSstr+="animation idle;\n";
				DTSstr+="\n";
			}
		}
	}
	
	public virtual void elite_relive_card () {
		if(_parent.AllHero == null) {
			return;
		}
		// For each removed own card, places a long-lived effect named by side and site (so
		// show_elite_panel can delete it later) and then deletes the card itself.
		foreach(JSONNode kItem in _parent.AllHero.Childs) {
			if(dts_card_type(kItem) == "own" && kItem["health"].AsFloat<0) {
				DTSstr += "fx add guale; \n";
				DTSstr+="fx name "+dts_card_type(kItem)+(string)kItem["site"]+"; \n";
				DTSstr += "fx location "+dts_card_type(kItem)+" "+(string)kItem["site"]+"; \n";
				DTSstr+="fx dtime 20000; \n";
				DTSstr+="fx run; \n";
				DTSstr+="get "+dts_card_type(kItem)+" "+(string)kItem["site"]+"; \n";
				DTSstr+="delete_after 0.1; \n";
			}
		}
	}
	
	private bool is_story_add_newcard () {
		if(IsStory) {
			// Picks the army for the current round from the point's comma-separated army list;
			// e.g. "7,8,9" with NowRound 2 checks army 8's assistant flag.
			string armyList = db_get("sg_point","story_army_ids","id = "+Point);
			List<string> arr = DalnolixStd.string_split(armyList,",");
			string isAssistant = db_get("sg_army","assistant","id = "+arr[NowRound-1]);
			if(isAssistant == "1") {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	
	public virtual void battle_procedures () {
		JSONNode round1 = InputJson["content"]["reporter"]["round"];
		DropHeroCount = 0;
		// Reset per battle so the drop effect count in count_die starts from zero.
		DropHeroCountTotal = InputJson["content"]["dropheroids"].Count;
		int roundCount = round1.Count;
		for(int i=0;i<roundCount;i++) {
			JSONNode round2 = round1[i];
			// The last round has no successor, so its own sequence stands in when count_die checks
			// who survives.
			if(i==(roundCount-1)) {
				NextLiveSequence = round1[i]["sequence"];
			} else {
				NextLiveSequence = round1[i+1]["sequence"];
			}
			DTSstr+="\ntop_banner round "+(i+1)+";\n\n";
			if(IsMoneyTree) {
				DTSstr+="//-摇钱树面板----------------\n";
				DTSstr+="money_tree round "+(i+1)+";\n";
			}
			
			battle_one_round(round2);
			// Round-end story is keyed by the 1-based round number, matching the banner number
			// emitted above.
			story_at_fight_round_end(i+1);
		}
	}

	public virtual void battle_one_round (JSONNode _round) {
		JSONNode actionList = _round["action"];
		foreach(JSONNode action in actionList.Childs) {
			battle_one_attack(action);
		}
	}
	
	/// <summary>
	/// Decodes the talent list of one execute entry as ordinary attacks; callers wrap it with push
	/// and pop so its output lands in a separate string.
	/// </summary>
	public virtual void talent_one_round (JSONNode _round) {
		JSONNode actionList = _round["talent"];
		foreach(JSONNode action in actionList.Childs) {
			battle_one_attack(action);
		}
	}
	
	public virtual void battle_one_attack (JSONNode _attack) {
		// Reset per attack; drop_blood can only raise it within this attack.
		DropBloodAddtionTime = 0;
		JSONNode executes = _attack["execute"];
		JSONNode card = AllHero[_attack["owner"].Value];
		bool canMove = true;
		bool isFarAttack = false;
		bool isAttackedTarget = false;
		// selfposition "0" clears canMove; canMove is then passed as the last argument of attack
		// and defend, which receive it as _isFarAttack, and skill uses a true value for its
		// projectile branch.
		if(db_get("sg_skill","selfposition","id = "+_attack["skill_id"].Value)=="0")
		{
			canMove = false;
		}
		DTSstr+="log \"log line:"+Logline+"\";\n";
		DTSstr+="log \"skill_id:"+_attack["skill_id"].Value+"\";\n";
		foreach(JSONNode execute in executes.Childs) {
			// Entries targeting the owner are self effects: talents, buffs and magic or health
			// changes applied to the attacker's own card.
			if(execute["target"].Value == _attack["owner"].Value) {
				if(execute["talent"] != null) {
					push_all_string_value();
					// The talent's actions are decoded into an emptied DTSstr, captured as
					// TalentBackAddting, and the pop prepends the saved buffer to it, so the
					// talent plays after the attack effects.
					talent_one_round(execute);
					TalentBackAddting = DTSstr;
					pop_all_string_value();
				}
				if(execute["buff"] != null) {
					BuffAddting += buff_effect(card,card,execute,_attack["skill_id"].Value,isFarAttack); 
				}
				if(execute["buffall"] != null) {
					// buffall output goes straight into the script, ahead of the attack, while
					// buff output is queued for the Buff section.
					DTSstr += keep_buff(card,card,execute,_attack["skill_id"].Value,isFarAttack); 
				}
				if(!json_is_null(execute["value"])) {
					DTSstr += number_change(card,execute["value"]);
				}
			} else {
				JSONNode defendCard = AllHero[execute["target"].Value];
				// Only the first target triggers the attacker's move and animation; every target
				// still gets defend, so a skill hitting three cards gives one swing and three
				// defend sequences.
				if(!isAttackedTarget) {
					attack(card,defendCard,execute,_attack["skill_id"].Value,canMove);
					isAttackedTarget = true;
				}
				defend(card,defendCard,execute,_attack["skill_id"].Value,canMove);
				if(!json_is_null(execute["value"])) {
					// Health changes on targets are applied to AllHero now but their script text
					// is queued for the blood-drop section.
					DefinedHpDropAddtion += number_change(defendCard,execute["value"]);
				}
			}
		}
		
		// Flush order: attacker effects, skill effects with their wait, attacker talent, defender
		// reaction, health changes, animation wait, parry block, buffs, blood delay, defender
		// talent, blood bars, move back, deaths.
		DTSstr+=OwnSkillAddtion;
		DTSstr+="wait 0.05; \n";
		DTSstr+="//-攻击方技能特效----------------\n";
		DTSstr+=SkillAddtion;
		DTSstr+="wait "+SkillAddtionTime+";\n";
		DTSstr+="//-攻击方天赋----------------\n";
		DTSstr+=TalentBackAddting;
		DTSstr+="//-防守方防御----------------\n";
		DTSstr+=DefendAddtion;
		DTSstr+="//-防守方掉血----------------\n";
		DTSstr+=DefinedHpDropAddtion;
		DTSstr+="//-等待动画播放完毕----------------\n";
		DTSstr+="wait "+CardAnimationWait+";\n";
		// The parry block is emitted only when defend saw a parry flag for some target.
		if(ParryAddtion != string.Empty) {
			DTSstr+="//-格挡 开始========================\n";
			DTSstr+="//-格挡技能特效----------------\n";
			DTSstr+="wait 0.3;\n";
			DTSstr+=ParrySkillAddtion;
			DTSstr+="//-格挡动作----------------\n";
			DTSstr+=ParryAddtion;
			DTSstr+="//被格挡攻击技能特效----------------\n";
			DTSstr+="wait 0.2;\n";
			DTSstr+=BeParryedSkillAddtion;
			DTSstr+="//被格挡攻击动作----------------\n";
			DTSstr+="wait 0.2;\n";
			DTSstr+=BeParryedAddtion;
			DTSstr+="//格挡 结束========================\n";
		}
		if(BuffAddting != string.Empty) {
			DTSstr+="//Buff ========================\n";
			DTSstr+= BuffAddting;
		}
		DTSstr+="wait "+DropBloodAddtionTime+";\n";
		DTSstr+=DefendTalentBackAddting;
		// Blood bars are set after all health changes of this attack were applied to AllHero.
		DTSstr+=set_all_card_blood();
		DTSstr+="//攻击方回去----------------\n";
		if(MoveBackAddtion!=string.Empty) {
			DTSstr+=MoveBackAddtion;
			DTSstr+="wait 0.2;\n";
		}
		// Deaths are checked after the bars so a card that hit zero health this attack plays its
		// die animation now.
		count_die();
		DTSstr+="\n";
		// Clearing here keeps one attack's buffers from leaking into the next; SkillAddtionTime is
		// reset to 0.3 with them.
		clear_attack_addtion();
		DTSstr+="wait 0.31;\n";
		Logline++;
	}
	
	private void clear_attack_addtion () {
		ParryAddtion = string.Empty;
		ParrySkillAddtion = string.Empty;
		BeParryedAddtion = string.Empty;
		BeParryedSkillAddtion = string.Empty;
		OwnSkillAddtion = string.Empty;
		SkillAddtion = string.Empty;
		DefendAddtion = string.Empty;
		MoveBackAddtion = string.Empty;
		TalentBackAddting = string.Empty;
		DefendTalentBackAddting = string.Empty;
		BuffAddting = string.Empty;
		DefinedHpDropAddtion = string.Empty;
		SkillAddtionTime = 0.3f;
	}
	
	/// <summary>
	/// Saves the 13 buffers including DTSstr and leaves them all empty for the nested talent pass;
	/// DropBloodAddtionTime and CardAnimationWait are not saved, so the nested pass leaves its
	/// values in them.
	/// </summary>
	private void push_all_string_value () {
		TalentStack.Add(DefinedHpDropAddtion);
		TalentStack.Add(BuffAddting);
		TalentStack.Add(ParryAddtion);
		TalentStack.Add(ParrySkillAddtion);
		TalentStack.Add(BeParryedAddtion);
		TalentStack.Add(BeParryedSkillAddtion);
		TalentStack.Add(OwnSkillAddtion);
		TalentStack.Add(SkillAddtion);
		TalentStack.Add(DefendAddtion);
		TalentStack.Add(MoveBackAddtion);
		TalentStack.Add(TalentBackAddting);
		TalentStack.Add(DefendTalentBackAddting);
		TalentStack.Add(DTSstr);
		clear_attack_addtion();
		DTSstr = string.Empty;
	}
	
	private void pop_all_string_value () {
		// Reverse of push: most buffers are restored as saved, while DefendTalentBackAddting and
		// TalentBackAddting get the saved text prepended to what the caller assigned before
		// popping.
		DTSstr = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		DefendTalentBackAddting = TalentStack[TalentStack.Count-1]+DefendTalentBackAddting; TalentStack.RemoveAt(TalentStack.Count-1);
		TalentBackAddting = TalentStack[TalentStack.Count-1]+TalentBackAddting; TalentStack.RemoveAt(TalentStack.Count-1);
		MoveBackAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		DefendAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		SkillAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		OwnSkillAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		BeParryedSkillAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		BeParryedAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		ParrySkillAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		ParryAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		BuffAddting = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
		DefinedHpDropAddtion = TalentStack[TalentStack.Count-1]; TalentStack.RemoveAt(TalentStack.Count-1);
	}

	public virtual void attack (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill,bool _isFarAttack) {
		// Selects the attacker so the move and animation lines below apply to it.
		DTSstr+="get "+dts_card_type(card)+" "+(string)card["site"]+"; \n";
		string canmove = db_get("sg_skill","selfposition","id = "+_skill);
		int realsite = defend_card["site"].AsInt;
		// With canmove set to "1" here, none of the switch cases emits a move and nothing is added
		// to MoveBackAddtion.
		canmove = "1";
		switch(canmove) {
			case "0":
				DTSstr+="moveto "+dts_card_type(card)+"f "+realsite+" 0.1; \n";
				DTSstr+="wait 0.1; \n";
				break;
			case "2":
				DTSstr+="moveto "+dts_card_type(card)+"f 1 0.1; \n";
				DTSstr+="wait 0.1; \n";
				break;
			case "3":
				// Case 3 maps back-row sites 3-5 onto front-row sites 0-2, e.g. site 4 moves to 1.
				if(realsite>=3) {
					realsite-=3;
				}
				DTSstr+="moveto "+dts_card_type(card)+"f "+realsite+" 0.1; \n";
				DTSstr+="wait 0.1; \n";
				break;
		}
		if(canmove != "1") {
			MoveBackAddtion+="wait 0.1; \n";
			MoveBackAddtion+="get "+dts_card_type(card)+" "+(string)card["site"]+"; \n";
			MoveBackAddtion+="moveback 0.2; \n";
		}
		// Skill type 2 plays the portrait or skill-name effect, uses a longer skill wait (0.8) and
		// the big_fight animation; other types choose fight1 or fight2 from the action column.
		if(db_get("sg_skill","type","id = "+_skill)=="2") {
			DTSstr+="//爆大头\n";
			diao_bao_big_head(card,defend_card,_execute,_skill,_isFarAttack);
			SkillAddtionTime = 0.8f;
			DTSstr+="animation \"big_fight\"; \n";
			CardAnimationWait = AniTime_big_fight-0.1f;
		} else {
			switch(db_get("sg_skill","action","id = "+_skill)) {
				case "a1":
					if(dts_card_type(card)=="own") {
						DTSstr+="animation \"fight1\"; \n";
						CardAnimationWait = AniTime_fight1-0.1f;
					} else {
						DTSstr+="animation \"fight1\"; \n";
						CardAnimationWait = AniTime_fight1-0.1f;
					}
					break;
				case "a3":
					DTSstr+="animation \"fight2\"; \n";
					CardAnimationWait = AniTime_fight2-0.1f;
					break;
				case "a2":
					DTSstr+="animation \"fight2\"; \n";
					CardAnimationWait = AniTime_fight2-0.1f;
					break;
				default:
					DTSstr+="animation \"fight1\"; \n";
					CardAnimationWait = AniTime_fight1-0.1f;
					break;
			}
		}
		DTSstr += shock_camera(_skill);
		// A power effect plays on the attacker first and shortens the animation wait by 0.15, e.g.
		// fight1 0.425 becomes 0.275.
		string skill_name_power = db_get("sg_skill","power","id = "+_skill);
		if(skill_name_power != string.Empty) {
			DTSstr += "wait 0.05; \n";
			OwnSkillAddtion+=skill(card,card,_execute,_skill,false,true,skill_name_power);
			OwnSkillAddtion+="wait 0.15; \n";
			CardAnimationWait = CardAnimationWait-0.15f;
		}
		string skill_name_attack = get_attack_skill_name(_skill);
		string effectpoint = db_get("sg_skill","effectpoint","id = "+_skill);
		// effectpoint picks where the attack effect appears: 1 on the attacker, 3 at a row
		// position chosen by skill_middle, 4 as a flying effect; 2 is placed per target in defend.
		if(effectpoint == "1") {
			OwnSkillAddtion+=skill(card,card,_execute,_skill,false,true,skill_name_attack);
			OwnSkillAddtion += add_fx_sound(skill_name_attack);
		} else if(effectpoint == "3") {
			OwnSkillAddtion+=skill_middle(defend_card,skill_name_attack);
			OwnSkillAddtion += add_fx_sound(skill_name_attack);
		} else if(effectpoint == "4") {
			OwnSkillAddtion+=skill_big_bird_fly(card,defend_card,skill_name_attack);
			OwnSkillAddtion += add_fx_sound(skill_name_attack);
		}
	}
	
	private void diao_bao_big_head (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill ,bool _isFarAttack) {
		string skill_head = db_get("sg_hero","quanjiangpic2","id = "+card["hero_id"].Value);
		string skill_head_star = db_get("sg_hero","stars","id = "+card["hero_id"].Value);
		skill_head = skill_head.Trim();
		// Portraits play for 5 or 6 star heroes and the listed ids; three groups of ids get their
		// own effect and duration, the rest use the generic portrait with the skill icon for 1.333
		// seconds.
		if(is_play_bighead(skill_head_star,card["hero_id"].Value)) {
			string bigHeadFx = string.Empty;
			string bighead_time = "1.333";
			if(new_bighead_hero(new string[]{"20001","20101","20102","20103"},card["hero_id"].Value)) {
				bigHeadFx = "NewBigHeadFx_pika";
				bighead_time = "1.8";
			} else if(new_bighead_hero(new string[]{"10029"},card["hero_id"].Value)) {
				bigHeadFx = "NewBigHeadFx_zhan_155";
				bighead_time = "1.15";
			} else if(new_bighead_hero(new string[]{"20002","20201","20202","20203"},card["hero_id"].Value)) {
				bigHeadFx = "NewBigHeadFx_bokebi";
				bighead_time = "1.55";
			}
			if(bigHeadFx != string.Empty) {
				DTSstr += "fx add "+bigHeadFx+"; \n";
				DTSstr += "fx location_position 0 0 0; \n";
				DTSstr+="fx dtime "+bighead_time+"; \n";
				DTSstr += "fx run; \n";
				DTSstr+="wait "+bighead_time+"; \n";
			} else {
				DTSstr += "fx add DiaoBaoBigHead; \n";
				DTSstr += "fx location_position 0 0 0; \n";
				DTSstr += "fx dtime 1.333; \n";
				DTSstr+="fx diaobao "+skill_head+" "+db_get("sg_skill","icon","id = "+_skill)+"; \n";
				DTSstr += "fx run; \n";
				DTSstr += add_fx_sound("nuqitouxiang");
				DTSstr += "wait 1.333; \n";
			}
		} else {
			// Without a portrait, the skill's name is shown over the card for 1.5 seconds, with no
			// wait added.
			DTSstr += "fx add skill_word; \n";
			DTSstr+="fx location_card "+dts_card_type(card)+" "+(string)card["site"]+"; \n";
			DTSstr+="fx blood "+db_get("sg_skill","name","id = "+_skill)+"; \n";
			DTSstr += "fx dtime 1.5; \n";
			DTSstr += "fx run; \n";
		}
	}
	
	/// <summary>
	/// True for stars "5" or "6", or for the listed hero ids whatever their stars.
	/// </summary>
	private bool is_play_bighead (string _start,string _heroid) {
		if(_start == "5" || _start == "6") {
			return true;
		}
		if(_heroid == "20001" || _heroid == "20002") {
			return true;
		}
		if(_heroid == "20101" || _heroid == "20102" || _heroid == "20103") {
			return true;
		}
		if(_heroid == "20201" || _heroid == "20202" || _heroid == "20203") {
			return true;
		}
		return false;
	}
	
	private bool new_bighead_hero (string[] _ids,string _heroid) {
		for(int i=0;i<_ids.Length;i++) {
			if(_heroid == _ids[i]) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Camera shake goes with the same skill type 2 check that selects the portrait in attack.
	/// </summary>
	private string shock_camera (string _skill) {
		if(db_get("sg_skill","type","id = "+_skill)=="2") {
			string rstr = "camera animation \"shock\";\n";
			return rstr;
		} else {
			return string.Empty;
		}
	}

	public virtual void defend (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill,bool _isFarAttack) {
		string skill_name = string.Empty;
		// Skill effects are queued only when the execute carries a value; effectpoint 2 adds the
		// attack effect on each target as well as the damage effect.
		if(!json_is_null(_execute["value"])) {
			string effect = db_get("sg_skill","effectpoint","id = "+_skill);
			if(effect == "2") {
				skill_name = get_attack_skill_name(_skill);
				OwnSkillAddtion+=skill(card,defend_card,_execute,_skill,false,true,skill_name);
				OwnSkillAddtion += add_fx_sound(skill_name);
			}
			skill_name = get_defend_skill_name(_skill);
			SkillAddtion+=skill(card,defend_card,_execute,_skill,_isFarAttack,true,skill_name);
			SkillAddtion += add_fx_sound(skill_name);
		}
		// Skills with attacktype 2 skip the hit animation, blood number and miss or crit words,
		// though their effects above still play.
		if(is_heath_skill(_skill)) {
		} else if(!json_is_null(_execute["value"])) {
			DefendAddtion += "get "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			DefendAddtion += "animation \"unattack\"; \n";
			// json_is_null only catches an explicit null value, so a missing key is checked
			// separately with != null.
			if(!json_is_null(_execute["value"]["hp"]) && _execute["value"]["hp"]!= null) {
				string hp_str = (string)_execute["value"]["hp"];
				DefendAddtion += drop_blood(dts_card_type(defend_card),(string)defend_card["site"],hp_str,_skill);
			}
			if(!json_is_null(_execute["value"]["miss"]) && _execute["value"]["miss"]!= null) {
				DefendAddtion += skill(card,defend_card,_execute,_skill,false,true,"buffword/shanbi");
			}
			if(_execute["value"]["crit"].AsInt==1) {
				OwnSkillAddtion += skill(card,defend_card,_execute,_skill,false,true,"buffword/baoji");
			}
		}
		// A parry has the defender strike back with fight1 and three effects, and the card in
		// parrytarget takes the parryvalue damage via be_parry.
		if(!json_is_null(_execute["value"]) && _execute["value"]["parry"]!= null && _execute["value"]["parry"].AsInt==1) {
			ParryAddtion += "wait 0.2; \n";
			ParryAddtion += "get "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			ParryAddtion += "animation \"fight1\"; \n";
			ParrySkillAddtion += skill(card,defend_card,_execute,_skill,false,true,"heffect_10");
			ParrySkillAddtion+=skill(card,defend_card,_execute,_skill,false,true,"buffword/gedang");
			ParrySkillAddtion += skill(card,defend_card,_execute,_skill,false,true,"meffect_31");
			// The parry target is looked up by key and passed to be_parry in its defend_card
			// position.
			JSONNode parryCardDefend = AllHero[_execute["parrytarget"].Value];
			be_parry(defend_card,parryCardDefend,_execute,_skill,_isFarAttack);
		}
		if(_execute["talent"] != null) {
			// Same save, decode and restore as the attacker's talent, but the result goes to
			// DefendTalentBackAddting, which plays after the blood delay.
			push_all_string_value();
			talent_one_round(_execute);
			DefendTalentBackAddting = DTSstr;
			pop_all_string_value();
		}
		if(_execute["buff"] != null) {
			BuffAddting += (buff_effect(card,defend_card,_execute,_skill,_isFarAttack));
		}
	}
	
	private string stop_all_animation () {
		string rstr = string.Empty;
		foreach(JSONNode nextCard in AllHero.Childs) {
			if(nextCard["health"].AsFloat>0) {
				rstr+="get "+dts_card_type(nextCard)+" "+(string)nextCard["site"]+"; \n";
				rstr+="animation idle;\n";
			}
		}
		return rstr;
	}
	/// <summary>
	/// Lists the first element of every buffall entry as a quoted list with a trailing comma, e.g.
	/// entries with ids 5 and 9 give "5,9," and a buff_clear on the owner card.
	/// </summary>
	private string keep_buff (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill ,bool _isFarAttack) {
		string rStr = string.Empty;
		JSONNode buffAllarr = _execute["buffall"];
		string buffall = "\"";
		for(int i=0;i<buffAllarr.Count;i++) {
			string buff_target = (string)buffAllarr[i][0];
			buffall = buffall + buff_target + ",";
		}
		buffall += "\"";
		return "get "+dts_card_type(card)+" "+(string)card["site"]+"; \nset buff_clear "+buffall+";\n";
	}
	
	private string buff_effect (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill ,bool _isFarAttack) {
		string rStr = string.Empty;
		JSONNode buffarr = _execute["buff"];
		// Each buff entry is read as [id, value, rounds]; the effect names come from the buff's
		// effect column.
		for(int i=0;i<buffarr.Count;i++) {
			string buff_target = (string)buffarr[i][0];
			JSONNode buffvalue = buffarr[i][1];
			string buff_round = (string)buffarr[i][2];
			string effect = db_get("sg_buff","effect","id = "+buff_target);
			effect = effect.Trim();
			if(effect != string.Empty) {
				// The effect column is a comma list whose items are '|' separated and end in the
				// effect name, e.g. "a|b,c" adds "b" and "c"; they are added only while rounds is
				// above 0.
				string[] effectArr = effect.Split(',');
				for(int j=0;j<effectArr.Length;j++) {
					string[] element = effectArr[j].Split('|');
					string effectNmae = element[element.Length-1];
					int tempr = int.Parse(buff_round);
					if(tempr >0) {
						rStr+="get "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
						rStr += "set buff_add "+effectNmae+";\n";
					}
				}
			}
			string buffType = db_get("sg_buff","type","id = "+buff_target);
			switch(buffType) {
				case "49":
					//增加怒气
					rStr+=skill(card,defend_card,_execute,_skill,false,true,"buffword/nuqijia"); 
					break;
				case "71":
					//减少怒气
					rStr+=skill(card,defend_card,_execute,_skill,false,true,"buffword/nuqijian"); 
					break;
				case "56":
					//中毒
					rStr+=skill(card,defend_card,_execute,_skill,false,true,"buffword/zhongdu"); 
					break;
				case "65":
					rStr+=skill(card,defend_card,_execute,_skill,false,true,"buffword/zhuoshao"); 
					break;
				case "27":
					rStr+=skill(card,defend_card,_execute,_skill,false,true,"buffword/fanji"); 
					break;
			}
			// A buff value's hp shows as a blood number, and its hp and mp are applied to the
			// target card's state through number_change.
			if(!json_is_null(buffvalue)) {
				if(buffvalue["hp"] != null) {
					string hp_str = (string)buffvalue["hp"];
					rStr += drop_blood(dts_card_type(defend_card),(string)defend_card["site"],hp_str,_skill);
				}
				rStr += number_change(defend_card,buffvalue);
			}
		}
		return rStr;
	}
	
	public virtual void be_parry (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill,bool _isFarAttack) {
		// The hit animation is added once per attack even when several parries target cards; each
		// parry still adds its own blood number and state change.
		if(BeParryedSkillAddtion==string.Empty) {
			BeParryedSkillAddtion+="get "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			BeParryedSkillAddtion+="animation \"unattack\"; \n";
		}
		// The empty skill makes drop_blood use one hit for the counter damage.
		BeParryedAddtion += drop_blood(dts_card_type(defend_card),(string)defend_card["site"],(string)_execute["parryvalue"]["hp"],string.Empty);
		BeParryedAddtion+="wait 0.2; \n";
		BeParryedAddtion += number_change(defend_card,_execute["parryvalue"]);
	}
	
	public virtual string drop_blood (string cardStr,string cardSite,string hp,string _skill) {
		string rStr = string.Empty;
		int hitnum=1;
		// hitnum comes from the skill row; an empty or "null" skill keeps the single hit.
		if(_skill != string.Empty && _skill != "null") {
			hitnum = int.Parse(db_get("sg_skill","hitnum","id = "+_skill)); 
		}
		// Zero or positive hp is shown as a single heal number with no extra wait.
		if(int.Parse(hp) >= 0) {
			rStr += "fx add bloodeffect3;\n";
			rStr+="fx location_card "+cardStr+" "+cardSite+";\n";
			rStr+="fx blood "+hp+";\n";
			rStr+="fx run;\n";
		} else {
			// Damage is split evenly and rounded down; e.g. hp -301 with 3 hits gives -101 per
			// hit, effects delayed 0, 0.1 and 0.2, with hits after the first at random positions,
			// and a 0.3 blood wait.
			string eachDropHp = System.Math.Floor(float.Parse(hp)/hitnum).ToString();
			string hitSpace = (0.1f*(hitnum-1)).ToString();
			string effect = "bloodeffect2";
			if(hitnum == 1) {
				effect = "bloodeffect";
			}
			for(int i=0;i<hitnum;i++) {
				rStr = rStr + "fx add "+effect+";\n"; 
				rStr+="fx location "+cardStr+" "+cardSite+";\n";
				rStr+="fx blood "+eachDropHp+";\n";
				rStr = rStr + "fx delay "+(i*0.1f)+";\n";
				if(i != 0) {
					rStr+="fx random_position;\n";
				}
				rStr+="fx run;\n";
			}
			float wait_time = 0.1f*hitnum;
			if(DropBloodAddtionTime<wait_time)
				DropBloodAddtionTime = wait_time;
		}
		return rStr;
	}
	
	public virtual string skill (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill ,bool _isFarAttack) {
		return skill(card,defend_card,_execute,_skill,_isFarAttack,false,string.Empty);
	}
	
	
	public virtual string skill (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill ,bool _isFarAttack,bool _is_oncard) {
		return skill(card,defend_card,_execute,_skill,_isFarAttack,_is_oncard,string.Empty);
	}
	
	/// <summary>
	/// An empty effect name returns an empty string, so callers can pass database columns that may
	/// be blank.
	/// </summary>
	public virtual string skill (JSONNode card,JSONNode defend_card,JSONNode _execute,string _skill ,bool _isFarAttack,bool _is_oncard,string _skill_name) {
		string rStr = string.Empty;
		string skill_name = _skill_name;
		if(skill_name == string.Empty) {
			return string.Empty;
		}
		if(!_isFarAttack) {
			// Names starting with "buffword/" become the shared buffword effect with the remainder
			// as its animation, e.g. "buffword/baoji" plays animation "baoji".
			if(skill_name.IndexOf("buffword/") != -1) {
				rStr+="fx add buffword; \n";
				rStr+="fx animation \""+skill_name.Replace("buffword/",string.Empty)+"\"; \n";
				rStr+="fx delay 0.1; \n";
			} else {
				rStr+="fx add "+skill_name+"; \n";
			}
			// location_card and location are two placement modes selected by _is_oncard.
			if(_is_oncard) {
				rStr+="fx location_card "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			} else {
				rStr+="fx location "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			}
			rStr+="fx dtime 1; \n";
		} else {
			// The projectile branch needs at least 0.2 seconds of skill wait, so it raises
			// SkillAddtionTime but never lowers it.
			if(SkillAddtionTime<0.2f) {
				SkillAddtionTime = 0.2f;
			}
			string ball = db_get("sg_skill","ball","id = "+_skill);
			string attackBall;
			switch(ball) {
				case "0":
					break;
				case "1":
					attackBall = db_get("sg_skill","attackball","id = "+_skill);
					if(attackBall != string.Empty) {
						rStr+="fx add "+attackBall+"; \n";
						rStr+="fx location_card "+dts_card_type(card)+" "+(string)card["site"]+"; \n";
						rStr+="fx rotation; \n";
						rStr+="fx moveto "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
						rStr+="fx dtime 0.3; \n";
						rStr+="fx run; \n";
					}
					break;
				case "2":
					attackBall = db_get("sg_skill","attackball","id = "+_skill);
					if(attackBall != string.Empty) {
						string startSite = string.Empty;
						string endSite = string.Empty;
						// Ball type 2 travels along a column: target sites 0 or 3 run from site 0
						// to 3, 1 or 4 from 1 to 4, and 2 or 5 from 2 to 5.
						if((string)defend_card["site"]=="0" || (string)defend_card["site"]=="3") {
							startSite = "0";
							endSite = "3";
						}
						if((string)defend_card["site"]=="1" || (string)defend_card["site"]=="4") {
							startSite = "1";
							endSite = "4";
						}
						if((string)defend_card["site"]=="2" || (string)defend_card["site"]=="5") {
							startSite = "2";
							endSite = "5";
						}
						rStr+="fx add "+attackBall+"; \n";
						rStr+="fx location_card "+dts_card_type(card)+" "+startSite+"; \n";
						rStr+="fx rotation; \n";
						rStr+="fx moveto "+dts_card_type(defend_card)+" "+endSite+"; \n";
						rStr+="fx dtime 0.3; \n";
						rStr+="fx run; \n";
					}
					break;
			}
			rStr+="fx add "+skill_name+"; \n";
			if(_is_oncard) {
				rStr+="fx location_card "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			} else {
				rStr+="fx location "+dts_card_type(defend_card)+" "+(string)defend_card["site"]+"; \n";
			}
			// The effect waits 0.3 seconds so it lands when the 0.3-second projectile arrives.
			rStr+="fx delay 0.3;\n";
			rStr+="fx dtime 1; \n";
		}
		rStr+="fx run; \n";
		return rStr;
	}
	public virtual string skill_middle (JSONNode defend_card,string _skill_name) {
		string rStr = string.Empty;
		rStr+="fx add "+_skill_name+"; \n";
		string anothershowType;
		if(dts_card_type(defend_card)=="own") {
			anothershowType = "enemy";
		} else {
			anothershowType = "own";
		}
		// Counts empty or dead cards in back sites 3-5 of the side opposite the defender; if all
		// three are gone the effect goes to site 1 on the defender's side, otherwise to site 4.
		int deathCount = 0;
		for(int i=3;i<6;i++) {
			JSONNode anotherside = _parent.get_card_json(anothershowType,i);
			if(anotherside == null || anotherside["health"].AsFloat <=0) {
				deathCount++;
			}
		}
		if(deathCount==3) {
			rStr+="fx location "+dts_card_type(defend_card)+" 1; \n";
		} else {
			rStr+="fx location "+dts_card_type(defend_card)+" 4; \n";
		}
		rStr+="fx dtime 1; \n";
		rStr+="fx run; \n";
		return rStr;
	}
	public virtual string skill_big_bird_fly (JSONNode card,JSONNode defend_card,string _skill_name) {
		string rStr = string.Empty;
		rStr+="fx add "+_skill_name+"; \n";
		// Flies from site 4 on the attacker's side to site 4 on the defender's side, and adds its
		// own 0.8 wait to OwnSkillAddtion.
		rStr+="fx location "+dts_card_type(card)+" 4; \n";
		rStr+="fx rotation; \n";
		rStr+="fx moveto "+dts_card_type(defend_card)+" 4; \n";
		rStr+="fx dtime 1; \n";
		rStr+="fx run; \n";
		rStr+="wait 0.8; \n";
		return rStr;
	}
	
	public virtual string get_skill_name (string _skill,bool _isFarAttack) {
		if(!_isFarAttack) {
			return "V_fx_hurt_base";
		} else {
			return "V_fx_qiguanchanghong";
		}
	}
	
	public virtual string get_attack_skill_name (string _skill) {
		return db_get("sg_skill","attackeffect","id = "+_skill);
	}
	
	public virtual string get_defend_skill_name (string _skill) {
		return db_get("sg_skill","damageeffect","id = "+_skill);
	}
	
	public virtual string add_fx_sound (string _Name) {
		// An empty name yields no sound, matching skill's handling of blank effect columns.
		if(_Name == string.Empty) {
			return string.Empty;
		}
		string rtstr = string.Empty;
		rtstr+="//特效音效\n";
		rtstr+="sound add "+_Name+";\n";
		rtstr+="sound delay 0.2;\n";
		rtstr+="sound play;\n";
		return rtstr;
	}
	
	public virtual bool is_heath_skill (string _skill) {
		if(db_get("sg_skill","attacktype","id = "+_skill)!="2") {
			return false;
		} else {
			return true;
		}
	}
	
	public virtual void count_die () {
		List<string> heroKeyList = new List<string>();
		// Snapshots the keys before the loop; AllHero must be a JSON object for this cast to work.
		Dictionary<string,JSONNode>.KeyCollection kCollection = (AllHero as JSONClass).m_Dict.Keys;
		foreach(string key in kCollection){
			heroKeyList.Add(key);
		}
		for(int i=0;i<heroKeyList.Count;i++) {
			JSONNode tempNode = AllHero[heroKeyList[i]];
			// Health 0 means died this battle and not yet removed; cards listed in the next
			// round's sequence are kept, and -1 marks the card as removed so it is not handled
			// again.
			if(tempNode["health"].AsFloat==0 && !is_live_in_next_round(heroKeyList[i])) {
				DTSstr+="get "+dts_card_type(tempNode)+" "+(string)tempNode["site"]+"; \n";
				DTSstr+="animation \"die\"; \n";
				DTSstr+="delete_after "+AniTime_die+"; \n";
				tempNode["health"].AsFloat=-1;
				// Only enemy deaths play the drop effect, up to DropHeroCountTotal of them.
				if(DropHeroCount<DropHeroCountTotal && dts_card_type(tempNode)=="enemy") {
					DropHeroCount++;
					DTSstr+="fx add diaoluo; \n";
					DTSstr+="fx location "+dts_card_type(tempNode)+" "+(string)tempNode["site"]+"; \n";
					DTSstr+="fx delay 0.4; \n";
					DTSstr+="fx run; \n";
					DTSstr+="top_banner drop_card; \n";
				}
			}
		}
	}
	
	private bool is_live_in_next_round (string cardKey) {
		for(int i=0;i<NextLiveSequence.Count;i++) {
			if(cardKey == NextLiveSequence[i].Value) {
				return true;
			}
		}
		return false;
	}
	
	private string number_change (JSONNode card,JSONNode value) {
		string rStr = string.Empty;
		// Magic is clamped to 0..4, e.g. 3 + 2 gives 4 and "set power 4"; falling below 0 stores 0
		// but emits power -1.
		if(value["mp"] != null) {
			rStr+="get "+dts_card_type(card)+" "+(string)card["site"]+"; \n";
			int cardMp = card["magic"].AsInt;
			card["magic"].AsInt = cardMp + value["mp"].AsInt;
			if(card["magic"].AsInt<0) {
				card["magic"].AsInt = 0;
				rStr+="set power -1; \n";
			} else if(card["magic"].AsInt>4) {
				card["magic"].AsInt = 4;
				rStr+="set power 4; \n";
			} else {
				rStr+="set power "+card["magic"].Value+"; \n";
			}
		}
		// Health changes only apply to living cards and stop at 0, which count_die later turns
		// into a death.
		if(value["hp"] != null && card["health"].AsFloat>0) {
			// The money tree hurt line goes directly into DTSstr with the hp sign flipped, e.g. hp
			// -250 becomes hurt 250.
			if(IsMoneyTree && dts_card_type(card)=="enemy") {
				DTSstr+="//-摇钱树面板----------------\n";
				DTSstr+="money_tree hurt "+(value["hp"].AsInt*-1)+";\n";
			}
			card["health"].AsFloat += value["hp"].AsFloat;
			if(card["health"].AsFloat<0) {
				card["health"].AsFloat = 0;
			}
		}
		return rStr;
	}
	
	private string set_all_card_blood () {
		string rstr = string.Empty;
		foreach(JSONNode card in AllHero.Childs) {
			if(card["health"].AsFloat>0) {
				rstr+="get "+dts_card_type(card)+" "+(string)card["site"]+"; \n";
				// Blood is the health fraction, e.g. 150 of hpMax 600 gives 0.25; cards at zero or
				// below are skipped.
				rstr+="set blood "+(card["health"].AsFloat/card["hpMax"].AsFloat)+"; \n";
			}
		}
		return rstr;
	}
	
	private void story_at_start () {
		if(IsStory) {
			DTSstr+="//-回合开始的故事\n";
			DTSstr+=StoryDecodeInc.StartStr+"\n\n";
		}
	}
	
	private void story_at_fight_round_end (int _times) {
		// Round-end stories are keyed by the round number as a string, e.g. "2" for the second
		// round.
		if(IsStory && StoryDecodeInc.EndStoryMap.ContainsKey(_times.ToString())) {
			DTSstr+="//-回合中的故事\n";
			DTSstr+=StoryDecodeInc.EndStoryMap[_times.ToString()]+"\n\n";
		}
	}
	
	private void story_at_win () {
		if(IsStory) {
			DTSstr+="//-回合开始的故事\n";
			DTSstr+=StoryDecodeInc.WinStr+"\n\n";
		}
	}
	
	private string get_card_name (JSONNode card) {
		string stars = clean(db_get("sg_hero","stars","id = "+(string)card["hero_id"]));
		string nameStr = clean(db_get("sg_hero","name","id = "+(string)card["hero_id"]));
		// The name is prefixed with the color string returned for the hero's star count.
		string color = _parent._root.getTextColorByStars(int.Parse(stars));
		return color+nameStr;
	}
	private string dts_card_type (JSONNode _card) {
		// Only type "attacker" maps to the own side; every other type, including a missing one, is
		// treated as enemy.
		if(_card["type"].Value=="attacker") {
			return "own";
		} else {
			return "enemy";
		}
	}
	private string db_get (string _dbname,string _col,string _condition) {
		// The condition is passed through safe_condition before being placed in the query, and the
		// column value of the first returned row is used.
		string sql_str = "select "+_col+" from "+_dbname+" where "+safe_condition(_condition);
		SQLiteQuery sql_conn = new SQLiteQuery(ConnDBInc.DB,sql_str);
		return sql_conn.GetAllData()[0][_col].Value;
	}
	private string safe_condition (string _condition) {
		int eqIndex = _condition.IndexOf('=');
		if(eqIndex == -1) {
			return _condition;
		}
		// Keeps only letters, digits, '_', '.' and '-' after the first '=', e.g. "id = 12" becomes
		// "id = 12" and "id = 1 2" becomes "id = 12".
		string value = System.Text.RegularExpressions.Regex.Replace(_condition.Substring(eqIndex+1),"[^0-9A-Za-z_.\\-]",string.Empty);
		return _condition.Substring(0,eqIndex+1)+" "+value;
	}
	private string clean (string _s) {
		// Removes .png, .jpg and .mp3 anywhere in the text, e.g. "aa_02.png" becomes "aa_02".
		return _s.Replace(".png",String.Empty).Replace(".jpg",String.Empty).Replace(".mp3",String.Empty);
	}
	private void error (string _s) {
	}
	
	private bool json_is_null (JSONNode jsonData) {
		// True only for a data node whose value is the text "null"; missing keys and non-data
		// nodes return false.
		if(jsonData.GetType().Name == "JSONData" && jsonData.Value == "null") {
			return true;
		} else {
			return false;
		}
	}
	
}
