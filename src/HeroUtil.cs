using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Static helpers for heroes, goods and players: stats, bonus texts, star colours, sprite names and sorting.
/// </summary>
public class HeroUtil
{
	/// <summary>
	/// Frame colours by stars (or hero colour) 0 to 6: white, white, green, blue, purple, orange, red.
	/// </summary>
	private static Color[] starColors = new Color[]{Color.white, Color.white, new Color(0.2f, 0.8f, 0.2f, 1f),
		new Color(0.2f, 0.5f, 1f, 1f), new Color(0.7f, 0.3f, 0.9f, 1f), new Color(1f, 0.6f, 0.1f, 1f), new Color(1f, 0.2f, 0.2f, 1f)};

	/// <summary>
	/// Share of the base value each forward level adds.
	/// </summary>
	private const float FORWARD_ADD = 0.1f;

	/// <summary>
	/// Text after the bonus name: the value now, the gain per level, the value at the next level.
	/// </summary>
	private static string[] bounsSigns = new string[]{" +", " 每级+", " 下一级+"};

	public static Color bgColor(int stars)
	{
		return starColors[stars < 0 ? 0 : (stars > 6 ? 6 : stars)];
	}

	/// <summary>
	/// 本体基础值 + 进阶基础值*进阶加成 + 培养属性值: base + base * forward level * FORWARD_ADD + growth *
	/// (strength level - 1). save false only previews (the advance screen raises the forward level for
	/// it) and leaves the hero's stored value alone.
	/// </summary>
	private static int caculate(Hero h, float baseValue, float grow)
	{
		return (int)(baseValue + baseValue * h.getForwardlevel() * FORWARD_ADD + grow * (h.getStrengthlevel() - 1));
	}

	public static int caculate_hp(Hero h, bool save = true)
	{
		int v = caculate(h, h.getHealthfactor1(), h.getHealthfactor2());
		if (save) {
			h.Hp = v;
		}
		return v;
	}

	public static int caculate_atk(Hero h, bool save = true)
	{
		// Attack grows with force, which is stored in hundredths.
		int v = caculate(h, h.getAttackbase(), h.getForce() / 100);
		if (save) {
			h.Att = v;
		}
		return v;
	}

	public static int caculate_def(Hero h, bool save = true)
	{
		int v = caculate(h, h.getPhysicaldefensebase(), h.getPhysicaldefensegrow());
		if (save) {
			h.Wf = v;
		}
		return v;
	}

	public static int caculateMagicDef(Hero h, bool save = true)
	{
		int v = caculate(h, h.getMagicaldefensebase(), h.getMagicaldefensegrow());
		if (save) {
			h.Ff = v;
		}
		return v;
	}

	/// <summary>
	/// abilitydata holds "affix|base|perLevel" entries separated by ','; at strength level lv an entry is
	/// worth base + lv * perLevel. One line per entry.
	/// </summary>
	private static string bounsText(Goods g, int mode)
	{
		string[][] arr = StringUtil.str2Array(g.getAbilitydata());
		int lv = g.getStrengthlevel() + (mode == 2 ? 1 : 0);
		string text = string.Empty;
		for (int i = 0; i < arr.Length; i++) {
			int per = int.Parse(arr[i][2]);
			int value = mode == 1 ? per : int.Parse(arr[i][1]) + lv * per;
			text += (i > 0 ? "\n" : string.Empty) + getBounsNameByType(int.Parse(arr[i][0])) + bounsSigns[mode] + value;
		}
		return text;
	}

	public static void calculate_equip_bouns(Goods g)
	{
		g.setBouns(bounsText(g, 0));
	}

	public static string calculate_equip_eachLv_add(Goods g)
	{
		return bounsText(g, 1);
	}

	public static string calculate_treasure_unlock_bouns(Goods g)
	{
		return bounsText(g, 2);
	}

	/// <summary>
	/// Name of a bonus type (the sg_affix id used in abilitydata), e.g. 1 生命, 9 攻击.
	/// </summary>
	public static string getBounsNameByType(int type)
	{
		SQLiteQuery q = new SQLiteQuery(ConnDB.ins.DB, "SELECT B FROM sg_affix WHERE A = ?");
		q.Bind(type.ToString());
		string name = q.Step() ? q.GetString("B") : string.Empty;
		q.Release();
		return name;
	}

	/// <summary>
	/// The sg_hero row of a player's role hero; an unknown id gives an empty node.
	/// </summary>
	public static JSONNode getRoleUserInfoByHeroId(int heroId)
	{
		SQLiteQuery q = new SQLiteQuery(ConnDB.ins.DB, "SELECT * FROM sg_hero WHERE id = ?");
		q.Bind(heroId.ToString());
		JSONNode row = q.Step() ? q.GetOneData() : new JSONClass();
		q.Release();
		return row;
	}

	public static string getGoodTypeLabelByType(int type, int category)
	{
		switch (type) {
		case 1:
			return category == 1 ? "武器" : (category == 2 ? "头盔" : (category == 3 ? "铠甲" : "战靴"));
		case 5:
			return "装备碎片";
		case 11:
			return category == 1 ? "兵书" : "战马";
		case 14:
			return "时装";
		}
		return "道具";
	}

	public static string getEquipIconBgSprite(int stars)
	{
		return "props_" + (stars > 2 ? stars : 2);
	}

	public static string getSquadIconBgSpriteName(int stars)
	{
		return "officer_" + (stars > 2 ? stars : 2);
	}

	/// <summary>
	/// Heroes above 4 stars get the senior version of the nation badge.
	/// </summary>
	public static string getNationSpriteName(int nation, int stars)
	{
		return "nation_" + nation + (stars > 4 ? "_s" : string.Empty);
	}

	/// <summary>
	/// Texture name under CardBackGround/.
	/// </summary>
	public static string getRoleIconBgTexture(int stars)
	{
		return "cardbg_" + stars;
	}

	/// <summary>
	/// Gender 1 is male, anything else female.
	/// </summary>
	public static string getUserIconSpriteName(int gender)
	{
		return gender == 1 ? "head_nanzhu" : "head_nvzhu";
	}

	/// <summary>
	/// The name colours of the friend list: gender 0 cyan, anything else pink.
	/// </summary>
	public static string getUserNameColor(int gender)
	{
		return gender == 0 ? "[01d3eb]" : "[db4fe0]";
	}

	/// <summary>
	/// Fewest stars first, then lowest strength level (the order for selling and feeding); mode 1 is
	/// the only one used. A null list stays null.
	/// </summary>
	public static List<Goods> goodsListSort(List<Goods> list, int mode)
	{
		if (list != null) {
			list.Sort(compareGoods);
		}
		return list;
	}

	private static int compareGoods(Goods a, Goods b)
	{
		return a.getStars() != b.getStars() ? a.getStars() - b.getStars() : a.getStrengthlevel() - b.getStrengthlevel();
	}

	/// <summary>
	/// Strengthening food order: lowest colour first, then lowest strength level. A null list stays null.
	/// </summary>
	public static List<Hero> sortFunction(List<Hero> list)
	{
		if (list != null) {
			list.Sort(compareHeros);
		}
		return list;
	}

	private static int compareHeros(Hero a, Hero b)
	{
		return a.getColor() != b.getColor() ? a.getColor() - b.getColor() : a.getStrengthlevel() - b.getStrengthlevel();
	}
}
