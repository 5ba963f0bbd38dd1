/*
 * Keeps the client-side cache of the player's heroes, keyed by the server's per-hero id, and
 * builds display data from it. The cache is filled by initHeroList and refreshHeroList from server
 * JSON, and each entry is a sample row from the sg_hero table overlaid with server fields.
 * Position values decide which view a hero falls into: 0 is the main role, 0 to 5 are kept in the
 * lineup list, above 5 counts for the jiban list, and -1 is unplaced. The text builders query
 * sg_skill, sg_talent and sg_profit through the shared database connection and mark active or
 * locked entries with colour tags. init must run before anything else.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;

/// <summary>
/// 英雄相关操作类
/// </summary>
public class HeroServiceDao
{
	/// <summary>
	/// Shared core object; supplies the database connection, the config lookup getData, UserInfo
	/// and the red-dot flags.
	/// </summary>
	private MainCore root;

	/// <summary>
	/// Keyed by the server id of each owned hero, not the sg_hero sample id, so several entries can
	/// share one sample id.
	/// </summary>
	private Dictionary<string, Hero> heroList;

	// 阵法英雄（默认主角第一个，2-6个为其他英雄）
	private List<Hero> lineUplist;

	//羈绊列表
	private List<Hero> jibanList;

	// 主角
	private Hero roleHero;

	/// <summary>
	/// 构造函数
	/// </summary>
	public HeroServiceDao() {}

	// 初始化
	public void init(MainCore _root)
	{
		// Until init runs, every collection is null, so any other call would fail.
		this.root = _root;
		this.heroList = new Dictionary<string, Hero>();

		this.lineUplist = new List<Hero>();
		this.jibanList = new List<Hero>();
	}

	public Hero RoleHeroInfo {
		get{
			return this.roleHero;
		}
		set{
			this.roleHero = value;
		}

	}

	/// <summary>
	/// 过滤拼入SQL的ID，只保留数字和逗号
	/// </summary>
	private static string sqlIds(string _ids)
	{
		// A null input is turned into an empty string here, so it never reaches the concatenated
		// SQL.
		if (_ids == null) {
			return string.Empty;
		}
		StringBuilder sb = new StringBuilder();
		// Drops every character except digits and commas, so "12a,3;" becomes "12,3" and an IN
		// list stays a plain list of numbers.
		foreach (char ch in _ids) {
			if ((ch >= '0' && ch <= '9') || ch == ',') {
				sb.Append(ch);
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// 玩家升级，阵法中各英雄等级根据自己进行对应的修改
	/// </summary>
	public void RoleLevelUp(int _newLevel)
	{
		// Only the hero at position 0, the main role, follows the player's level.
		foreach (Hero h in this.heroList.Values){
			if (h.getPosition() == 0){
				h.setLevel(_newLevel);
			}
		}
	}

	/// <summary>
	/// 更新数据的时候删除缓存，加载新的数据进来
	/// </summary>
	private Hero loadById(string _id,string _backId)
	{
        // A fresh sample is read on every call, but it is stored only when the server id is not
        // cached yet; otherwise the existing cached instance is returned and the new sample is
        // dropped.
        Hero hero = this.LoadSampleById(_id);
        if (hero != null)
        {
            // 缓存起来
            if (!this.heroList.ContainsKey(_backId))
            {
                this.heroList.Add(_backId, hero);
            }
        }
        return this.heroList[_backId];
	}

    public Hero LoadSampleById(string _heroId)
    {
        // Looks up the static sg_hero row by sample id; the result carries only table data until
        // setBackData adds server fields.
        string querySql = "SELECT * FROM sg_hero WHERE id = " + sqlIds(_heroId);
        SQLiteQuery query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
        Hero sampHero = null;
        if (query.Step())
        {
            sampHero = new Hero();
            sampHero.setData(query.GetOneData());
        }
        // The query is released whether or not a row was found, and null is returned when none
        // was.
        query.Release();
        return sampHero;
    }
	/// <summary>
	/// 根据英雄的表ID,取出该英雄的背包列表,可能多个
	/// </summary>
	public List<Hero> getHerosByHeroId(String _heroId)
	{
		return getHerosByHeroId(_heroId,false);
	}

	/// <summary>
	/// The unlineup filter keeps only copies that are unplaced (-1), have forward level 0 and
	/// strength level 1, i.e. copies that have not been invested in.
	/// </summary>
	public List<Hero> getHerosByHeroId(String _heroId, bool _unlineup)
	{
		List<Hero> heros = new List<Hero>();
		foreach (Hero _hero in heroList.Values) {
			if(_heroId == _hero.getId()){
				//只取未上阵的英雄
				if(_unlineup){
					if(_hero.getPosition() == -1 && _hero.getForwardlevel() == 0 && _hero.getStrengthlevel() == 1){
						heros.Add(_hero);
					}
				}else{
					heros.Add(_hero);
				}
			}
		}
		return heros;
	}

	/// <summary>
	/// 获取全体阵法战力
	/// </summary>
	public double getAllLineUpPower()
	{
		return 0;
	}

	/// <summary>
	/// 获取全部英雄，包括主角
	/// </summary>
	public List<Hero> getAllHeros()
	{
		List<Hero> heros = new List<Hero>();
		foreach (Hero _hero in heroList.Values) {
			heros.Add(_hero);
		}
		return heros;
	}

	/// <summary>
	/// 更新需要更新的英雄信息
	/// </summary>
	public void updateHeroList(SimpleJSON.JSONNode _data)
	{
		// Expects the changed heroes under the "herolist" key of the response.
		this.refreshHeroList(_data["herolist"] as SimpleJSON.JSONArray);
	}

	/// <summary>
	/// 根据服务器返回的列表刷新今天列表
	/// </summary>
	public void refreshHeroList(SimpleJSON.JSONArray list)
	{
		int len = list.Count;
		string action = string.Empty;
		string backId = string.Empty;
		for (int i = 0; i < len; i ++){
			// Every entry carries an action; the server id in "id" addresses the cache entry, and
			// entries with any other action are ignored.
			backId = (string)list[i]["id"];//服务器返回的数据，id是后台id
			action = (string)list[i]["action"];
			switch(action){
				case "insert"://插入一条数据
					// A single inserted entry is wrapped into an array so the same initHeroList
					// path caches it and files it into the lineup; the "hero" red-dot flag is then
					// set.
					JSONArray ary = new JSONArray();
					ary.Add(list[i]);
					initHeroList(ary);
                    this.root.RedModeulesInfo["hero"].AsInt = 1;
					break;
				case "update":
					// The old forward level is kept before setBackData overwrites it, so a rise
					// can be detected below.
					Hero h = this.heroList[backId];
					int oriLv = h.getForwardlevel();
					h.setBackData(list[i]);
					int pos = h.getPosition();
					bool needAdd = false;
					// Reconciles the lineup with the new position: a listed hero is dropped when
					// its position went negative, and needAdd records that it was already listed.
					for (int j = 0; j < this.lineUplist.Count; j++)
					{	
						if(this.lineUplist[j].getBackId() == backId){
							if(pos < 0){
								this.lineUplist.Remove(this.lineUplist[j]);
							}
							needAdd = true;
						}
					}
					// A hero not yet listed is added only for positions 1 to 5; position 0 is not
					// added on update.
					if (!needAdd && pos > 0 && pos < 6){
						this.lineUplist.Add (h);
					}
					// When the main role's forward level rises, its sample data is reloaded from
					// the sg_hero config by hero_id.
					if (pos == 0 && oriLv < h.getForwardlevel()){
						JSONNode heroSample = root.getData("sg_hero", (string)list[i]["hero_id"]);
						h.setData(heroSample);
					}
					break;
				case "delete":
					// Removes the cache entry; lineUplist is not changed in this case.
					heroList.Remove(backId);
					break;
			}
		}
	}

	/// <summary>
	/// 获取所有排列码大于5的英雄
	/// </summary>
	public List<Hero> getJibanList()
	{
		List<Hero> heros = new List<Hero>();
		int pos = -1;
		foreach (Hero h in this.heroList.Values){
			pos = h.getPosition();
			// Position 6 and above are the jiban slots, so e.g. a hero at 7 is returned while one
			// at 5 is not.
			if (5 < pos){
				heros.Add(h);
			}
		}
		return heros;
	}

	/// <summary>
	/// 获取英雄的进阶属性数据
	/// </summary>
	public JSONNode getHeroForwardData(string forwardId)
	{
        // Returns null when no sg_hero_forward row matches.
        string querySql = "SELECT * FROM sg_hero_forward WHERE id = " + sqlIds(forwardId);
        SQLiteQuery query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
        JSONNode forwardData = null;
        if (query.Step())
        {
            forwardData = query.GetOneData();
        }
        query.Release();
        return forwardData;
	}

	/// <summary>
	/// 获取全部已上阵的英雄，含主角
	/// </summary>
	public List<Hero> getAllLineUpHeros()
	{
		// Returns the live list, not a copy, so changes by the caller alter this object's lineup.
		return this.lineUplist;
	}

	/// <summary>
	/// 获取位置大于0的英雄，阵法信息
	/// </summary>
	public List<Hero> getAllHerosPositionGreaterThanZero()
	{
		List<Hero> heros = new List<Hero>();
		int pos = -1;
		foreach (Hero h in this.heroList.Values){
			pos = h.getPosition();
			// Despite its name, this includes position 0, the main role, together with every other
			// placed hero.
			if (pos > -1){
				heros.Add(h);
			}
		}
		return heros;
	}

	/// <summary>
	/// 获取已经开启的未上阵的英雄，羁绊用
	/// </summary>
	public List<Hero> getAllUnlockedHeros()
	{
		List<Hero> heros = new List<Hero>();
		int lockon = -1;
		int position = -1;
		foreach (Hero h in this.heroList.Values){
			lockon = h.getLockon();
			position = h.getPosition();
			// Lockon 0 together with position -1 selects unplaced heroes that are not locked.
			if (lockon == 0 && position == -1){
				heros.Add(h);
			}
		}
		return heros;
	}

	/// <summary>
	/// 英雄数据初始化
	/// </summary>
	public void initHeroList(JSONArray list)
	{
		int len = list.Count;
		Hero hero;
		for (int i = 0; i < len; i ++) {
			// The server's "id" becomes the cache key while "hero_id" selects the sg_hero sample
			// row.
			hero = loadById((string)list[i]["hero_id"],(string)list[i]["id"]);//loadById以表id为索引
			hero.setBackData(list[i]);
			// Positions 0 to 5 go into the lineup in the order the server lists them.
			if (hero.getPosition() > -1 && hero.getPosition() < 6){//第一个英雄是主角
				this.lineUplist.Add(hero);
			}
			//主角
			if(hero.getPosition() == 0){
				// The main role takes its display name from the player's nickname, so
				// root.UserInfo must already be set.
				hero.setName((string)root.UserInfo["nickname"]);
				this.roleHero = hero;
			}
		}
	}

	/// <summary>
	/// 随机获取指定品质的放入培养的英雄
	/// </summary>
	public List<Hero> getStrengthAddedHeros(string strengthId,bool auto)
	{
		List<Hero> rhero = new List<Hero>();
		int pos = -1;
		foreach (Hero hero in heroList.Values){
			pos = hero.getPosition();
			if(auto){
				// Auto mode accepts only colour below 4 and manual mode colour below 5; both
				// exclude placed heroes and the hero being strengthened itself.
				if (hero.getColor() < 4 && pos == -1 && hero.getBackId() != strengthId) {
					rhero.Add(hero);
				}
			}else{
				if (hero.getColor() < 5 && pos == -1 && hero.getBackId() != strengthId) {
					rhero.Add(hero);
				}
			}
		}
		// An empty result is returned as null rather than as an empty list, so callers must check
		// for null.
		if (rhero.Count == 0) {
			rhero = null;
		}
		return rhero;
	}

	/// <summary>
	/// 获取英雄信息
	/// </summary>
	public Hero loadDataByBackId(string _backId)
	{
		if (this.heroList.ContainsKey(_backId)){
			return this.heroList[_backId];
		}
		return null;
	}

	/// <summary>
	/// 根据图鉴id获得英雄信息
	/// </summary>
	public Hero getLineupHeroBySampleId(string idStr)
	{
		foreach (Hero hero in heroList.Values){
			// Returns the first placed copy with that sample id in dictionary order, or null if
			// none is placed.
			if (idStr == hero.getId() && hero.getPosition() > -1) {
				return hero;
			}
		}
		return null;
	}

	/// <summary>
	/// 通过后台ID获取英雄信息
	/// </summary>
	public JSONNode getHeroInfoByBackId(Hero hero)
	{
		return getHeroInfoByBackId(hero,getAllHerosPositionGreaterThanZero());
	}

	/// <summary>
	/// 通过后台ID获取英雄信息
	/// </summary>
	public JSONNode getHeroInfoByBackId(Hero hero, List<Hero> heros)
	{
		if (hero == null) {
			return null;
		}

		JSONNode data = new JSONClass();
		data["heroname"] = hero.getName();
		data["heroid"] = hero.getBackId();
		data["heroquality"] = hero.getQuality().ToString() + string.Empty;
		data["herolv"] = hero.getForwardlevel().ToString() + string.Empty;
		data["herostrengthlv"] = hero.getStrengthlevel().ToString() + string.Empty;
		data["herointro"] = hero.getIntro() + string.Empty;
		data["position"] = hero.getPosition().ToString() + string.Empty;
		data["stars"] = hero.getStars().ToString() + string.Empty;
		data["forwardLv"] = hero.getForwardlevel().ToString() + string.Empty;

		//属性
		float command = hero.getCommand();
		float force = hero.getForce();
		float wisdom = hero.getWisdom();
		// Stored values are scaled by 100, so a command of 1250 is shown as "12.5".
		data["command"] = (command / 100).ToString() + string.Empty;
		data["force"] = (force / 100).ToString() + string.Empty;
		data["wisdom"] = (wisdom / 100).ToString() + string.Empty;

		//- 培养和进阶的属性加成
		//本体基础值 + 进阶基础值*进阶加成 + 培养属性值
		data["heath"] = HeroUtil.caculate_hp(hero).ToString() + string.Empty;
		data["attack"] = HeroUtil.caculate_atk(hero).ToString() + string.Empty;//物理攻击
		data["physicaldefense"] = HeroUtil.caculate_def(hero).ToString() + string.Empty;
		data["magicaldefense"] = HeroUtil.caculateMagicDef(hero).ToString() + string.Empty;

		//技能
		string querySql = "SELECT * FROM sg_skill WHERE id = " + hero.getNormalskill();
		SQLiteQuery query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
		if(query.Step())
		{
			data["normalskillname"] = query.GetString("name");//技能名
			data["normalskillintro"] = query.GetString("intro");//技能简介
		}
		query.Release();
		querySql = "SELECT * FROM sg_skill WHERE id = " + hero.getAngryskill();
		query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
		if(query.Step())
		{
			data["angryskillname"] = query.GetString("name");//技能名
			data["angryskillintro"] = query.GetString("intro");//技能简介
		}
		query.Release();

		//天赋
		string talentIntro = string.Empty;
		string[] strArr = null;
		string talentIds = hero.getTalentstep();
		// Talent steps are comma-separated entries of the form type|level|talentId, e.g. "2|3|501"
		// needs forward level 3 to unlock talent 501.
		if (string.Empty != talentIds) {
			strArr = talentIds.Split(',');
			string talentCondtion = string.Empty;
			for (int j = 0; j < strArr.Length; j++) {
				string[] strArr2 = strArr[j].Split('|');

				querySql = "SELECT * FROM sg_talent WHERE id = " + sqlIds(strArr2[2]);
				query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
				if(query.Step())
				{
					talentCondtion = getTalentCondtion(strArr2, hero);
					// An empty condition means unlocked: the name is shown green with a white
					// intro; otherwise both are greyed and the unlock hint goes between them.
					if (string.Empty == talentCondtion) {
						talentIntro = talentIntro + System.Convert.ToString("[00ff00]") + query.GetString("name");//技能名
						talentIntro = talentIntro + System.Convert.ToString("  [ffffff]") + query.GetString("intro") + "\n";//技能简介
					} else {
						talentIntro = talentIntro + System.Convert.ToString("[718caf]") + query.GetString("name");//技能名
						talentIntro += talentCondtion;
						talentIntro = talentIntro + System.Convert.ToString("[718caf]") + query.GetString("intro") + "\n";//技能简介
					}
				}
				query.Release();
			}
		}
		// With no talent ids, or no matching rows, the panel shows a fixed no-talent message.
		if (string.Empty == talentIntro){
			talentIntro += "该精灵没有天赋。";
		}
		data["talent"] = talentIntro;

		//羁绊列表
		StringBuilder strBuilder = new StringBuilder(string.Empty);
		string profit_ids = hero.getProfitIds();
		// Each sg_profit condition is a comma list of type|value parts, and the bond is active
		// only when isJiBan returns 1 for every part; e.g. "1|101,2|5003" needs hero 101 placed
		// and item 5003 worn.
		querySql = "SELECT * FROM sg_profit WHERE id IN(" + sqlIds(profit_ids) + ") ORDER BY id desc";
		query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
		while(query.Step())
		{
			string condition = query.GetString("condition");
			strArr = condition.Split(',');
			int jiban = 0;
			for (int i = 0; i < strArr.Length; i++){
				string[] ss = strArr[i].Split('|');
				jiban += this.isJiBan(ss,heros,hero);
			}
			if (jiban == strArr.Length) {
				strBuilder.Append("[ffffff]");
				strBuilder.Append(query.GetString("name"));
				strBuilder.Append(" [843B1A]");
				strBuilder.Append(query.GetString("intro"));
				strBuilder.Append("\n");
			} else {
				strBuilder.Append("[718caf]");
				strBuilder.Append(query.GetString("name"));
				strBuilder.Append(" ");
				strBuilder.Append(query.GetString("intro"));
				strBuilder.Append("\n");
			}
		}
		query.Release();
		data["jiban"] = strBuilder.ToString();

		return data;
	}

	/// <summary>
	/// 获取套装加成信息
	/// </summary>
	public JSONNode getSuitEquipProperty(Goods equip)
	{
		if (equip == null) {
			return null;
		}
		JSONNode data = new JSONClass();
		// Returns null when no sg_suit row exists for the equipment's suit id.
		JSONNode suitData = root.getData("sg_suit", equip.getSuit_id().ToString());
		if (null == suitData) {
			return null;
		}
		data["title"] = suitData["name"];
		string suitIds = (string)suitData["item_ids"];
		string[] suitItems = suitIds.Split(',');
		string suitData2 = (string)suitData["abilitydata2"];
		string suitData3 = (string)suitData["abilitydata3"];
		string suitData4 = (string)suitData["abilitydata4"];
		//英雄穿戴的套装件数
		int equipNum = 0;
		int[] suitArr = new int[4];
		// A worn piece is checked against the whole equipment of the placed hero with that sample
		// id; a loose piece only marks itself.
		if (0 < equip.getHeroId()) {
			Hero hero = getLineupHeroBySampleId(equip.getHeroId().ToString());
			JSONNode equipdata = hero.getEquipdata();
			int maxId = equipdata.Count;
			for (int j = 0; j < maxId; j++) {
				for (int i = 0; i < 4; i++) {
					// Only the first four suit item ids are compared, against the first field of
					// each equipment entry.
					if (int.Parse(suitItems[i]) == equipdata[j][0].AsInt) {
						equipNum++;
						suitArr[i] = 1;
						break;
					}
				}
			}
		} else {
			for (int i = 0; i < 4; i++) {
				if (suitItems[i] == equip.getItemId().ToString()) {
					equipNum++;
					suitArr[i] = 1;
					break;
				}
			}
		}
		//标记穿戴的装备
		int active = 0;
		// Bit i+1 is set for each piece not worn and bit 0 is never used; with pieces 0 and 2
		// worn, pieces 1 and 3 give 4 + 16 = 20.
		for (int i = 0; i < 4; i++) {
			if (suitArr[i] == 1) {
				active |= 0;
			} else {
				active |= (1 << i + 1);
			}
		}
		data["suitids"] = suitIds;
		//标记套装穿戴的装备
		data["actived"] = active.ToString();
		data["hasEquipNum"] = equipNum.ToString();
		// Each abilitydata string is parsed into [type, value] pairs and only the first two pairs
		// appear in each bonus line.
		string[][] da2_arr = StringUtil.str2Array(suitData2);
		data["bouns1"] = string.Format("装备2件：   {0}：+{1}    {2}：+{3}",HeroUtil.getBounsNameByType(int.Parse(da2_arr[0][0])),int.Parse(da2_arr[0][1]),HeroUtil.getBounsNameByType(int.Parse(da2_arr[1][0])),int.Parse(da2_arr[1][1]));
		da2_arr = StringUtil.str2Array(suitData3);
		data["bouns2"] = string.Format("装备3件：   {0}：+{1}    {2}：+{3}",HeroUtil.getBounsNameByType(int.Parse(da2_arr[0][0])),int.Parse(da2_arr[0][1]),HeroUtil.getBounsNameByType(int.Parse(da2_arr[1][0])),int.Parse(da2_arr[1][1]));
		da2_arr = StringUtil.str2Array(suitData4);
		data["bouns3"] = string.Format("装备4件：   {0}：+{1}    {2}：+{3}",HeroUtil.getBounsNameByType(int.Parse(da2_arr[0][0])),int.Parse(da2_arr[0][1]),HeroUtil.getBounsNameByType(int.Parse(da2_arr[1][0])),int.Parse(da2_arr[1][1]));
		return data;
	}

	/// <summary>
	/// 获取英雄的羁绊信息
	/// </summary>
	public Dictionary<string, JSONNode> getHeroJibanText(Hero h)
	{
		Dictionary<string, JSONNode> data = new Dictionary<string, JSONNode>();

		string[] strArr = null;
		string profitIds = h.getProfitIds();
		string querySql = "SELECT * FROM sg_profit WHERE id IN(" + sqlIds(profitIds) + ") ORDER BY id desc";
		SQLiteQuery query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
		while(query.Step())
		{	
			string condition = query.GetString("condition");
			strArr = condition.Split(',');
			int jiban = 0;
			for (int i = 0; i < strArr.Length; i++){
				string[] ss = strArr[i].Split('|');
				// The placed-hero list is rebuilt for every condition part.
				jiban += this.isJiBan(ss,getAllHerosPositionGreaterThanZero(),h);
			}
			JSONNode item = new JSONClass();
			if (jiban == strArr.Length) {	
				item["intro"] = System.Convert.ToString("[FFFFFF]") + query.GetString("intro");
				item["active"] = System.Convert.ToString(true);
			} else {
				item["intro"] = System.Convert.ToString("[9C9C9C]") + query.GetString("intro");
				item["active"] = System.Convert.ToString(false);
			}
			// Keyed by bond name; Dictionary.Add throws if two returned rows share a name.
			data.Add(query.GetString("name"),item);
		}
		query.Release();
		return data;
	}

	/// <summary>
	/// 获取精灵天赋条件信息
	/// </summary>
	private string getTalentCondtion(string[] condtions, Hero hero)
	{
		int type = int.Parse(condtions[0]);
		int lv = int.Parse(condtions[1]);
		// Type 2 compares against forward level and type 1 against strength level; any other type
		// counts as met and yields an empty string.
		if (type == 2) {
			if (hero.getForwardlevel() >= lv) {
				return string.Empty;
			} else {
				return "  [FFC125](进阶+" + lv + "级解锁)";
			}
		} else if (type == 1) {
			if (hero.getStrengthlevel() >= lv) {
				return string.Empty;
			} else {
				return "  [FFC125](精灵" + lv + "级解锁)";
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// 英雄属性
	/// </summary>
	public JSONNode getHeroInfoById(string _id)
	{
		JSONNode rData = new JSONClass();
		Hero hero = this.loadDataByBackId(_id);
		rData["HP"] = HeroUtil.caculate_hp(hero).ToString();
		rData["ATK"] = HeroUtil.caculate_atk(hero).ToString();
		rData["PHYADEF"] = HeroUtil.caculate_def(hero).ToString();
		rData["MAGICDEF"] = HeroUtil.caculateMagicDef(hero).ToString();
		rData["quality"] = hero.getQuality().ToString();
		rData["forwardlevel"] = hero.getForwardlevel().ToString();
		rData["strengthlevel"] = hero.getStrengthlevel().ToString();
		rData["name"] = hero.getName().ToString();

		rData["stars"] = hero.getStars().ToString();

		//获取英雄羁绊加成
		string profitIds = hero.getProfitIds();
		// Jiban activity is judged against every placed hero, main role included.
		rData["jiban"] = this.getProfitsInfo(profitIds,getAllHerosPositionGreaterThanZero(),hero);

		rData["equipdata"] = hero.getEquipdata();
		rData["treasuredata"] = hero.getTreasuredata();
		rData["fightsouldata"] = hero.getFightsouldata();
		return rData;
	}

	/// <summary>
	/// 获取英雄羁绊
	/// </summary>
	public string getProfitsInfo(string _ids, List<Hero> _heros,Hero _curhero)
	{
		string _result = string.Empty;
		string querySql = "SELECT * FROM sg_profit WHERE id IN(" + sqlIds(_ids) + ") ORDER BY id desc";
		SQLiteQuery query = new SQLiteQuery(this.root.ConnDBInc.DB, querySql);
		while(query.Step())
		{
			string condition = query.GetString("condition");
			string[] strArr = condition.Split(',');
			int jiban = 0;
			for (int i = 0; i < strArr.Length; i ++){
				string[] ss = strArr[i].Split('|');
				jiban += this.isJiBan(ss,_heros,_curhero);
			}
			if (jiban == strArr.Length) {
				// Active bonds use the colour for one star; inactive ones are greyed, and each
				// name ends with a space.
				_result += root.getTextColorByStars(1) + query.GetString("name") + " ";
			} else {
				_result += "[718caf]" + query.GetString("name") + " ";
			}
		}
		query.Release();
		return _result;
	}
	
	/// <summary>
	/// 判断是否是羁绊
	/// </summary>
	public int isJiBan(string[] cons2,List<Hero> _heros,Hero _curhero)
	{
		switch(cons2[0]){
		//英雄羁绊
		case "1":
			// For hero bonds, "0" means no partner is needed and always counts as met; otherwise
			// any hero in the given list with that sample id meets it.
			if ("0" == cons2[1]){
				return 1;
			}else{
				for (int i = 0; i < _heros.Count; i++){
					if (_heros[i].getId() == cons2[1]){
						return 1;
					}
				}
			}
			break;
		//装备羁绊
		case "2":
			// For item bonds, treasure entries are checked before equipment entries, comparing the
			// first field of each as a string.
			if (null != _curhero.getTreasuredata()){
				JSONArray item = _curhero.getTreasuredata().AsArray;
				int maxId = item.Count;
				for (int j = 0; j < maxId; j++) {
					if (cons2[1].Equals((string)item[j][0])){
						return 1;
					}
				}
			}
			if (null != _curhero.getEquipdata()){
				JSONArray item = _curhero.getEquipdata().AsArray;
				int maxId = item.Count;
				for (int j = 0; j < maxId; j++) {
					if (cons2[1].Equals((string)item[j][0])){
						return 1;
					}
				}
			}
			break;
		default:
			break;
		}
		return 0;
	}
}
