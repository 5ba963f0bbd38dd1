/*
 * Keeps the player's inventory as an in-memory list of Goods and applies server change batches to
 * it. Each batch entry carries an action: inserts build a Goods from the sg_item table and overlay
 * the server fields, updates overlay fields on an existing entry, and deletes remove it. The list
 * is then filtered by type, category and hero assignment for bag, sell and strengthen screens, and
 * counted against the user's bag sizes. _root must be set and init called before any other method,
 * since init creates the list and inserts query the database through _root.
 */
using UnityEngine;
using System.Collections.Generic;

public class BagData
{
	/// <summary>
	/// Supplies the database connection, user info, hero service and the module flag node that
	/// inserts write to.
	/// </summary>
	public MainCore _root;

	/// <summary>
	/// Stays null until init runs, so every query method depends on init having been called first.
	/// </summary>
	private List<Goods> goodsList;

    public BagData() {
    }

    /// <summary>
    /// Starts from an empty list and passes isInit true, so loading the full inventory does not
    /// raise any module flags.
    /// </summary>
    public void init(SimpleJSON.JSONArray items) {
        goodsList = new List<Goods>();
        analyseArrayDatas(items, true);
    }

	/// <summary>
	/// Returns a Goods filled only from the static sg_item row, or null when the id is not an
	/// integer or no row matches. Because the id is parsed to an int first, only digits reach the
	/// SQL text, so "12" queries id 12 and "12a" returns null without querying.
	/// </summary>
	public Goods LoadSampleById (string _id)
	{
		int idValue;
		if (!int.TryParse(_id, out idValue)) {
			return null;
		}
		string sqlStr = "SELECT * FROM sg_item WHERE id = " + idValue;
		
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sqlStr);
		Goods goods = null;
		if (qr.Step ()) {
			goods = new Goods ();
			goods.setData (qr.GetOneData());
		}
		// The query is released whether or not a row was found.
		qr.Release ();
		
		return goods;
	}

    /// <summary>
    /// Entries whose action is not update, delete or insert are skipped without error. Entries are
    /// applied in array order, so an insert followed by a delete of the same id in one batch leaves
    /// nothing behind.
    /// </summary>
    public void analyseArrayDatas(SimpleJSON.JSONArray items, bool isInit = false) {
        int num = items.Count;
        for (int i = 0; i < num; i++) {
            string action_type = (string)items[i]["action"];

            if (action_type == "update") {
                updateGoods(items[i]);
            } else if (action_type == "delete") {
                deleteGoods(items[i]);
            } else if (action_type == "insert") {
				Goods good;
				// When item_id's string form is empty, the template is looked up by pet_id
				// instead; an insert whose template cannot be loaded is dropped silently.
				if(items[i]["item_id"].ToString() == string.Empty)
				{
					good = LoadSampleById((string)items[i]["pet_id"]);
				}
				else
				{
					good = LoadSampleById((string)items[i]["item_id"]);
				}
				if (good != null) {
                    addGoods(good, items[i]);
                    // Flags are only raised for incremental batches. Type 5 raises a flag only
                    // once the count reaches the combine requirement, for example count 10 with
                    // combineneeds 10, and category 0 picks the equip flag while any other
                    // category picks the pet flag.
                    if (!isInit) {
                        int type = items[i]["type"].AsInt;
                        if (type == 1 || type == 14) {
                            _root.RedModeulesInfo["equip"].AsInt = 1;
                        } else if (type == 5) {
                            if (good.getCount() >= good.getCombineneeds()) {
                                if (good.getCategory() == 0) {
                                    _root.RedModeulesInfo["equip"].AsInt = 1;
                                } else {
                                    _root.RedModeulesInfo["pet"].AsInt = 1;
                                }
                            }
                        } else if (type == 3 || type == 4 || type == 8 || type == 9 || type == 10 || type == 11) {
                            _root.RedModeulesInfo["props"].AsInt = 1;
                        }
                    }
                }
            }
        }
    }

    public int checkBagFull() {
        return checkBagFull(false);
    }

    /// <summary>
    /// Checks four limits in a fixed order and returns the code of the first one exceeded: 2 props,
    /// 4 heroes, 1 unassigned type-1 goods, 3 unassigned type-11 goods, else 0. The comparison is
    /// strictly greater, so with props size 100 a count of 100 returns 0 and 101 returns 2. With
    /// _bool true the matching system tip is shown as well.
    /// </summary>
    public int checkBagFull(bool _bool) {
        int flg = 0;
        SimpleJSON.JSONNode _bagsize = _root.UserInfo["bagsize"];
        int equips = _bagsize["equips"].AsInt;
        int props = _bagsize["props"].AsInt;
        int treasures = _bagsize["treasures"].AsInt;
        int heroes = _bagsize["heroes"].AsInt;

        if (getProp().Count > props) {
            if (_bool) {
                SceneConfig.instance().show_systemTips("道具背包已满");
            }
            return 2;
        }
        if (_root.heroService.getAllUnlockedHeros ().Count > heroes) {
            if (_bool) {
                SceneConfig.instance().show_systemTips("精灵背包已满");
            }
            return 4;
        }
        if (getUnusedGoodsByType (1).Count > equips) {
            if (_bool) {
                SceneConfig.instance().show_systemTips("装备背包已满");
            }
            return 1;
        }
        if (getUnusedGoodsByType (11).Count > treasures) {
            if (_bool) {
                SceneConfig.instance().show_systemTips("宝物背包已满");
            }
            return 3;
        }

        return flg;
    }

    /**
	 * 更新Good结构
	 * @param item
	 * 
	 */
    private void updateGoods(SimpleJSON.JSONNode item) {
        // Does nothing when no entry has this id.
        Goods good = getGoodsById(item["id"].AsInt);
        if (good != null) {
            good.setBackData(item);
			// Bonus is recalculated after setBackData so it reflects the newly applied server
			// fields.
			HeroUtil.calculate_equip_bouns(good);
            int heroId = item["hero_id"].AsInt;
            // A positive hero_id sets the description only if that hero is in the lineup list;
            // otherwise the previous description stays. A zero or missing hero_id resets it to
            // Goods.NoneStr.
            if(0 < heroId){
                List<Hero> list = _root.heroService.getAllLineUpHeros();
                for(int i = 0; i < list.Count; i++ ){
                    Hero hero = list[i];
                    if(hero.getId() == heroId.ToString()){
                        good.setDes("装备于" + hero.getName());
                    }
                }
            }else{
                good.setDes(Goods.NoneStr);
            }

        }

    }

    /**
	 * 删除Good结构
	 * @param item
	 * 
	 */

    private void deleteGoods(SimpleJSON.JSONNode item) {
        Goods good = getGoodsById(item["id"].AsInt);
        if (good != null) {
            goodsList.Remove(good);
        }
    }

    /**
	 * 增加Goods结构 
	 * @param item
	 * 
	 */
    private void addGoods(Goods good, SimpleJSON.JSONNode item) {
        // Unlike updateGoods, a zero hero_id leaves the template's description untouched rather
        // than setting Goods.NoneStr.
        good.setBackData(item);
		HeroUtil.calculate_equip_bouns(good);
        int heroId = item["hero_id"].AsInt;
        if(0 < heroId){
            List<Hero> list = _root.heroService.getAllLineUpHeros();
            for(int i = 0; i < list.Count; i++ ){
                Hero hero = list[i];
                if(hero.getId() == heroId.ToString()){
                    good.setDes("装备于" + hero.getName());
                }
            }
        }
        goodsList.Add(good);
    }

    /**
	 * 根据返回ID查询具体物品
	 * @param id
	 * @return 
	 * 
	 */
    public Goods getGoodsById(int id) {
        // Scans the whole list without stopping, so with duplicate ids the last match wins;
        // returns null when none match.
        int len = goodsList.Count;
        Goods good = null;
        for (int i = 0; i < len; i++) {
            if (id == goodsList[i].getId()) {
                good = goodsList[i];
            }
        }

        return good;
    }

    /**
	 * 根据ItemID获取Goods结构
	 * @param item_id
	 * @return 
	 * 
	 */

    public List<Goods> getGoodsByItemId(int item_id) {
        return getGoodsByItemId (item_id, false);
    }

    /// <summary>
    /// With _euqiped true only entries that are unassigned and have both strength and forward
    /// levels at zero are returned; with false every entry with this item id is returned.
    /// </summary>
    public List<Goods> getGoodsByItemId(int item_id, bool _euqiped) {
        int len = goodsList.Count;
        List<Goods> arr = new List<Goods>();
        for (int i = 0; i < len; i++) {
            if (item_id == goodsList [i].getItemId()) {
                if(_euqiped){
                    if(goodsList[i].getHeroId() == 0 && goodsList[i].getStrengthlevel() == 0 && goodsList[i].getForwardlevel() == 0){
                        arr.Add(goodsList[i]);
                    }
                }else{
                    arr.Add(goodsList[i]);
                }
            }
        }
        return arr;
    }

    /**
	 * 根据分类获取装备 文件列表
	 * @param category
	 * @return  
	 * 
	 */

    public List<Goods> getEquipsByCategory(int category) {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (good.getType() == 1 && category == good.getCategory()) {
                arr.Add(good);
            }
        }
        return arr;
    }

    /// <summary>
    /// Returns null for a null good; numeric fields are stored as strings.
    /// </summary>
    public SimpleJSON.JSONNode getEquipInfo(Goods good) {
        SimpleJSON.JSONNode data = null;
        if (good != null) {
            data = new SimpleJSON.JSONClass();
            data["id"] = good.getBackId();
            data["quality"] = good.getQuality() + "";
            data["equipname"] = good.getName();
            data["intro"] = good.getIntro();
            data["stars"] = good.getStars() + "";
            data["currentProperty"] = good.getBouns();
            data["category"] = good.getCategory().ToString();
            data["type"] = good.getType().ToString();
        }
        return data;
    }

    public List<Goods> getGoodsByType(int _type) {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (_type == good.getType()) {
                arr.Add(good);
            }
        }
        return arr;
    }

    /// <summary>
    /// Unassigned means hero id 0; checkBagFull uses this to count bag slots.
    /// </summary>
    public List<Goods> getUnusedGoodsByType(int _type) {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (_type == good.getType() && good.getHeroId() == 0) {
                arr.Add(good);
            }
        }
        return arr;
    }

    public List<Goods> getTreasure(int category) {
        // A category of zero or below returns all type-11 goods, the same as getGoodsByType(11).
        if (0 < category) {
            List<Goods> arr = new List<Goods>();

            int len = goodsList.Count;
            for (int i = 0; i < len; i++) {
                Goods good = goodsList[i];
                if (good.getType() == 11 && category == good.getCategory()) {
                    arr.Add(good);
                }
            }
            return arr;
        } else {
            return getGoodsByType(11);
        }

    }

    public List<Goods> getTreasurePiece() {
        return getGoodsByType(12);
    }

    public List<Goods> getEquip() {
        return getGoodsByType(1);
    }

    /// <summary>
    /// Takes type 5 with category 0; getPetPiece takes the rest of type 5, so the two never
    /// overlap.
    /// </summary>
    public List<Goods> getEquipPiece() {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (good.getType() == 5 && good.getCategory() == 0) {
                arr.Add(good);
            }
        }
        return arr;
    }

    public List<Goods> getSellGoods(int _type) {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
			Goods good = goodsList[i];
            if (_type == good.getType()) {
                // Type 1 is narrowed to unassigned goods of at most three stars; any other type
                // returns every entry of that type.
                if (_type == 1) {
                    if (good.getStars() <= 3 && good.getHeroId() == 0) {
                        arr.Add(good);
                    }
                } else {
                    arr.Add(good);
                }
            }
        }
        return arr;
    }

    public List<Goods> getSellProps() {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            // Same type set as getProp, keeping only entries whose copper sell value is nonzero.
            if (good.getType() == 3 || good.getType() == 4 || good.getType() == 8 || good.getType() == 9 || good.getType() == 10) {
                if (good.getSellcoppper() != 0) {
                    arr.Add(good);
                }
            }
        }
        return arr;
    }

    public List<Goods> getSellTreasures() {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (good.getHeroId() == 0) {
                if (good.getType() == 11) {
                    // These four item ids are always included regardless of stars; other
                    // unassigned type-11 goods need fewer than four stars.
                    if (good.getItemId() == 501001 || good.getItemId() == 502001 || good.getItemId() == 501002 || good.getItemId() == 502002) {
                        arr.Add(good);
                    } else {
                        if (good.getStars() < 4) {
                            arr.Add(good);
                        }
                    }
                }
            }
        }
        return arr;
    }

    /// <summary>
    /// Returns the sg_treasure row only when its refine column equals 1; a missing row or any other
    /// value yields null.
    /// </summary>
    public SimpleJSON.JSONNode HasRefine(Goods good) {
        SimpleJSON.JSONNode result = null;
        string sqlStr = "SELECT * FROM sg_treasure WHERE id = " + good.getItemId();
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sqlStr);
        if (qr.Step()) {
            int refine = qr.GetInteger("refine");
            if (refine == 1) {
                result = qr.GetOneData();
            }
        }
        qr.Release();
        return result;
    }

    /// <summary>
    /// Candidates share the category of the good whose id is strengthid, are type 11, are
    /// unassigned, and exclude the good itself by back id. Returns null rather than an empty list
    /// when nothing qualifies, so callers must check for null.
    /// </summary>
    public List<Goods> getStrengthAddedTreasure(string strengthid,bool auto) {
        List<Goods> arr = new List<Goods>();
        Goods oldGoods = getGoodsById(int.Parse(strengthid));
        int oldCategory = oldGoods.getCategory();
        foreach (Goods good in goodsList) {
			if (oldCategory == good.getCategory() && good.getType() == 11&& good.getBackId() != strengthid &&good.getHeroId() == 0) {
                // The auto rule matches getSellTreasures but also drops item ids 501301 and
                // 501302; the manual rule admits anything under five stars plus item 501002 at any
                // star count.
                if(auto){
                    if (good.getItemId() == 501001 || good.getItemId() == 502001 || good.getItemId() == 501002 || good.getItemId() == 502002) {
                        arr.Add(good);
                    } else {
                        if (good.getStars() < 4 && good.getItemId() != 501301 && good.getItemId() != 501302) {
                            arr.Add(good);
                        }
                    }
                }else{
                    if(good.getStars() < 5 || good.getItemId() == 501002)
                    arr.Add(good);
                }

            }

        }
        if (arr.Count == 0)
            return null;

        return arr;
    }

    public List<Goods> getPet() {
        List<Goods> arr = new List<Goods>();
        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            // Only type 3 with category 1; getProp also counts these as props.
            if (good.getType() == 3 && good.getCategory() == 1) {
                arr.Add(good);
            }
        }
        return arr;
    }

    public List<Goods> getPetPiece() {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (good.getType() == 5 && good.getCategory() != 0) {
                arr.Add(good);
            }
        }
        return arr;
    }

    public List<Goods> getFashion() {
        return getGoodsByType(14);
    }

    public List<Goods> getMuhon() {
        return getGoodsByType(7);
    }

    public List<Goods> getWarSoul() {
        return getGoodsByType(13);
    }

    /// <summary>
    /// Types 3, 4, 8, 9 and 10 form the prop bag whose size checkBagFull compares against bagsize
    /// props.
    /// </summary>
    public List<Goods> getProp() {
        List<Goods> arr = new List<Goods>();

        int len = goodsList.Count;
        for (int i = 0; i < len; i++) {
            Goods good = goodsList[i];
            if (good.getType() == 3 || good.getType() == 4 || good.getType() == 8 || good.getType() == 9 || good.getType() == 10) {
                arr.Add(good);
            }
        }
        return arr;
    }

}
