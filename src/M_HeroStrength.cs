/*
 * Drives the hero strengthen screen. Init sends every button to on_click keyed by event name and
 * opens the card tab, but setInfo must run before any click, since it sets heroInfo and backId.
 * Fed heroes are picked in C_StrengthChoose, which returns through onStrengthHeroChooseReturn, or
 * by auto-add. strength checks the limits and sends 18-4. Php_18_4 applies the reply and starts
 * the animation, and SuccessAnimation redraws through setInfo. animationBoo blocks input from the
 * reply until that redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Model for the hero strengthen screen: feed up to 5 heroes (card tab) or spend hero soul (soul tab).
/// markTag 1 returns to the squad, 2 to the hero list. A hero's strengthexp is its exp in the
/// current level and strengthexps the exp that level needs; copper costs one per exp.
/// </summary>
public class M_HeroStrength : ModelBase
{
	public V_HeroStrength Viewer;
	public C_HeroStrength Controler;

	private Hero heroInfo;
	private string backId;
	private int markTag;
	private List<string> selectIds;
	private int latestLevel;
	private bool soulStrength;
	private bool animationBoo;

	public void init()
	{
		selectIds = new List<string>();
		EventCenter.instance().asyn_add(this, "Php_18_4");
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "ReturnBtn")));
		Viewer.CardBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "CardBtn")));
		Viewer.JianghunBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "JianghunBtn")));
		Viewer.AddAutoBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "AddAutoBtn")));
		Viewer.CardStrengthBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "CardStrengthBtn")));
		// The soul buttons' event names "1" and "5" are the counts sent to the server; they fall
		// through to the default branch of on_click.
		Viewer.JianghunStrengthBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "1")));
		Viewer.JianghunFiveStrengthBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "5")));
		// Both the empty slot and the filled icon of each of the five slots open the chooser.
		for (int i = 0; i < 5; i++)
		{
			Viewer.CardAddHeroBtn[i].onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Choose")));
			Viewer.CardHeroIconBtn[i].onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Choose")));
		}
		setTab(false);
	}

	private void on_click(EventData e)
	{
		// Clicks wait until the strengthen animation is over.
		if (animationBoo)
		{
			return;
		}
		switch (e.Name)
		{
		case "ReturnBtn":
			// markTag 1 hides C_PeopleInfo and shows the squad; any other value re-shows
			// C_PeopleInfo and the hero list.
			if (markTag == 1)
			{
				_root.MVCManagerInc.hide_control("C_PeopleInfo");
				_root.MVCManagerInc.add_control("C_Squad", null);
			}
			else
			{
				_root.MVCManagerInc.add_control("C_PeopleInfo", null);
				_root.MVCManagerInc.add_control("C_Generals", null);
			}
			_root.MVCManagerInc.del_control("C_HeroStrength");
			break;
		case "CardBtn":
			setTab(false);
			break;
		case "JianghunBtn":
			setTab(true);
			break;
		case "Choose":
			C_StrengthChoose c = new C_StrengthChoose();
			// The chooser is registered under "herostrenthchoose", the key
			// onStrengthHeroChooseReturn deletes.
			_root.MVCManagerInc.add_control("herostrenthchoose", c);
			c.Modeler.initData(backId, selectIds, 1);
			break;
		case "AddAutoBtn":
			// A null list means no candidates; otherwise the list is sorted and its first five
			// back ids are taken.
			List<Hero> list = HeroUtil.sortFunction(_root.heroService.getStrengthAddedHeros(backId, true));
			if (null == list)
			{
				SceneConfig.instance().show_systemTips("没有可用于强化的精灵");
				return;
			}
			// Auto-add replaces the current selection rather than adding to it.
			selectIds.Clear();
			for (int i = 0; i < list.Count && i < 5; i++)
			{
				selectIds.Add(list[i].getBackId());
			}
			refrashAddNums();
			break;
		case "CardStrengthBtn":
			if (0 == selectIds.Count)
			{
				SceneConfig.instance().show_systemTips("请选择要吞噬的精灵");
				return;
			}
			// For the card tab the cost checked is the total exp of the fed heroes.
			strength(null, getAddExp());
			break;
		default:
			// For soul the cost is the exp left in the level, e.g. strengthexps 300 and
			// strengthexp 120 give 180, and the same figure is checked for both "1" and "5".
			strength(e.Name, heroInfo.getStrengthexps() - heroInfo.getStrengthexp());
			break;
		}
	}

	public void setInfo(Hero hero, int _markTag)
	{
		heroInfo = hero;
		backId = hero.getBackId();
		markTag = _markTag;
		// Loads the texture through SceneConfig; Destroy calls ReleaseTexture.
		Viewer.HeroIcon.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/" + hero.getQuanjiangpic2());
		Viewer.HeroIcon.MakePixelPerfect();
		Viewer.HeroIconBg.color = HeroUtil.bgColor(hero.getColor());
		Viewer.NationIcon.spriteName = HeroUtil.getNationSpriteName(hero.getNation(), hero.getStars());
		for (int i = 0; i < Viewer.Stars.Length; i++)
		{
			Viewer.Stars[i].SetActive(i < hero.getStars());
		}
		Viewer.StrenghtLv.text = "Lv." + hero.getStrengthlevel();
		Viewer.NextLv.text = "Lv." + (hero.getStrengthlevel() + 1);
		Viewer.Hp.text = HeroUtil.caculate_hp(hero).ToString();
		Viewer.Act.text = HeroUtil.caculate_atk(hero).ToString();
		Viewer.PhDef.text = HeroUtil.caculate_def(hero).ToString();
		Viewer.MagDef.text = HeroUtil.caculateMagicDef(hero).ToString();
		// The remaining exp, e.g. 300 - 120 = 180, is shown as the soul needed, the exp gained and
		// the copper cost.
		int need = hero.getStrengthexps() - hero.getStrengthexp();
		Viewer.CurHeroSoul.text = (string)_root.UserInfo["herosoul"];
		Viewer.NextNeedSoul.text = need.ToString();
		Viewer.GetExp.text = need.ToString();
		Viewer.CostCoin.text = need.ToString();
		Viewer.Power.text = (string)_root.UserInfo["strength"];
		Viewer.Coin.text = (string)_root.UserInfo["copper"];
		Viewer.Gold.text = (string)_root.UserInfo["gold"];
		// This runs last because it reads heroInfo and selectIds.
		refrashAddNums();
	}

	public void onStrengthHeroChooseReturn(List<string> ids)
	{
		// Copies the chooser's list, so later changes on either side don't affect the other.
		selectIds = new List<string>(ids);
		_root.MVCManagerInc.del_control("herostrenthchoose");
		refrashAddNums();
	}

	private int getAddExp()
	{
		int exp = 0;
		foreach (string id in selectIds)
		{
			Hero h = _root.heroService.loadDataByBackId(id);
			// Each fed hero gives its sellexp plus its own strengthexp, e.g. 50 + 20 = 70.
			exp += h.getSellexp() + h.getStrengthexp();
		}
		return exp;
	}

	/// <summary>
	/// Redraws the fed hero slots, the exp and cost of the card tab and the two exp bars.
	/// </summary>
	private void refrashAddNums()
	{
		for (int i = 0; i < 5; i++)
		{
			// Slots beyond the selection count are hidden.
			Viewer.AddHeroIcons[i].gameObject.SetActive(i < selectIds.Count);
			if (i < selectIds.Count)
			{
				Hero h = _root.heroService.loadDataByBackId(selectIds[i]);
				Viewer.AddHeroIcons[i].spriteName = h.getHeroIcon();
				Viewer.CardHeroIconBg[i].color = HeroUtil.bgColor(h.getStars());
			}
		}
		int exp = getAddExp();
		int cur = heroInfo.getStrengthexp();
		// Clamped to at least 1 so the divisions below never divide by zero when strengthexps is
		// 0.
		float max = Mathf.Max(1, heroInfo.getStrengthexps());
		Viewer.CardGetExp.text = exp.ToString();
		Viewer.CardCostCoin.text = exp.ToString();
		// The preview adds at most one level, e.g. 120 + 200 >= 300 shows +1 even if the exp would
		// cover more.
		Viewer.NewStrengthLv.text = "Lv." + (heroInfo.getStrengthlevel() + (cur + exp >= max ? 1 : 0));
		// Bars scale on x by the clamped fraction, e.g. 120/300 = 0.4 now and min(1, 320/300) = 1
		// after.
		Viewer.CurStrengthenBar.transform.localScale = new Vector3(Mathf.Min(1, cur / max), 1, 1);
		Viewer.StrengthAfterBar.transform.localScale = new Vector3(Mathf.Min(1, (cur + exp) / max), 1, 1);
	}

	private void setTab(bool soul)
	{
		Viewer.CardStrengthObj.SetActive(!soul);
		Viewer.JiangHunStrengthObj.SetActive(soul);
	}

	/// <summary>
	/// 18-4: type 1 feeds user_hero_ids, type 2 (count not null) spends hero soul count ("1" or "5") times.
	/// </summary>
	private void strength(string count, int cost)
	{
		bool soul = null != count;
		// The strengthen level must stay below the player's level.
		if (heroInfo.getStrengthlevel() >= _root.UserInfo["level"].AsInt)
		{
			SceneConfig.instance().show_systemTips("精灵等级不能超过主角等级");
			return;
		}
		// Hero soul is checked only on the soul tab; copper is checked on both tabs.
		if (soul && _root.UserInfo["herosoul"].AsInt < cost)
		{
			SceneConfig.instance().show_systemTips("将魂不足");
			return;
		}
		if (_root.UserInfo["copper"].AsInt < cost)
		{
			SceneConfig.instance().show_systemTips("金币不足");
			return;
		}
		// These are saved before sending because the animation that follows the reply reads them.
		soulStrength = soul;
		latestLevel = heroInfo.getStrengthlevel();
		JSONNode data = new JSONClass();
		data["code"] = "18-4";
		data["data"] = new JSONClass();
		data["data"]["user_hero_id"] = backId;
		if (soul)
		{
			data["data"]["type"] = "2";
			data["data"]["count"] = count;
		}
		else
		{
			data["data"]["type"] = "1";
			// The fed heroes go to the server as a JSON array of back ids.
			JSONArray ids = new JSONArray();
			foreach (string id in selectIds)
			{
				ids.Add(id);
			}
			data["data"]["user_hero_ids"] = ids;
		}
		_root.NetProxyInc.send_to_socket_php(data, true);
	}

	private void Php_18_4(EventData _v)
	{
		JSONNode content = (_v.Data as JSONNode)["content"];
		_root.heroService.updateHeroList(content);
		_root.RefreshPurse(content["purse"]);
		// The selection is cleared before the animation, so the redraw in SuccessAnimation shows
		// empty slots.
		selectIds.Clear();
		StrengthSuccessAnimation();
		// Sends checkNextNode once the strengthen reply has been applied.
		EventCenter.instance().asyn_send(this, "checkNextNode");
	}

	/// <summary>
	/// The soul effect plays over the hero card, the card-combine effect over the screen; the
	/// success effect follows after the view's delay for each.
	/// </summary>
	private void StrengthSuccessAnimation()
	{
		// Stays true until SuccessAnimation resets it, so on_click ignores input in between.
		animationBoo = true;
		Transform animatorobj = Instantiate(soulStrength ? Viewer.SoulAnimator : Viewer.CardAnimator) as Transform;
		animatorobj.parent = soulStrength ? Viewer.RoleIconObj : Viewer.transform;
		animatorobj.localPosition = Vector3.zero;
		animatorobj.localScale = Vector3.one;
		if (soulStrength)
		{
			animatorobj.GetComponent<StrengthAnimation>().init(false);
		}
		else
		{
			animatorobj.GetComponent<StrengthCombineAnimation>().init(2);
		}
		// Invoke calls the method by name after the view's delay for the chosen effect.
		Invoke("SuccessAnimation", soulStrength ? Viewer.SoulTimeInvoke : Viewer.CardTimeInvoke);
	}

	private void SuccessAnimation()
	{
		Transform animatorobj = Instantiate(Viewer.SuccessAnimator) as Transform;
		animatorobj.parent = Viewer.SuccessPanleObj;
		animatorobj.localPosition = Vector3.zero;
		animatorobj.localScale = Vector3.one;
		// The hero is reloaded from heroService so that setInfo sees the new exp and level.
		setInfo(_root.heroService.loadDataByBackId(backId), markTag);
		// Levels gained, e.g. 4 - 2 = 2, makes the second argument true; a single level makes it
		// false.
		int levels = heroInfo.getStrengthlevel() - latestLevel;
		animatorobj.GetComponent<EquipStrengthSuccess>().init(levels, 1 < levels);
		animationBoo = false;
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_18_4");
		// Also releases textures through SceneConfig, which setInfo loads from.
		SceneConfig.instance().ReleaseTexture();
	}
}
